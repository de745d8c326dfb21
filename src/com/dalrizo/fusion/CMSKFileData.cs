/*
 * Wraps a native file reader that keeps its state between calls. The caller sets a file name, then
 * Read loads the file, and the array type, count and iterator methods query the loaded state. Read
 * and Exists report problems only as a false result, and GetError exposes the native error string.
 * Clear resets the native object so it can be reused.
 */
namespace com.dalrizo.fusion {

using System;
using System.Runtime.InteropServices;

public partial class CMSKFileData : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal static HandleRef getCPtr(CMSKFileData obj) {
    if (obj != null)
      return obj.swigCPtr;
    else
      return new HandleRef(null, IntPtr.Zero);
  }

  ~CMSKFileData() {
    Dispose();
  }

  public CMSKFileData() : this(ixmelor_fusionPINVOKE.new_CMSKFileData(), true) {
  }

  /// <summary>
  /// Read and Exists take no path argument, so this name must be set before either of them is
  /// called.
  /// </summary>
  public void SetFileName(string name) {
    ixmelor_fusionPINVOKE.CMSKFileData_SetFileName(swigCPtr, name);
  }

  public string GetFileName() {
    string ret = ixmelor_fusionPINVOKE.CMSKFileData_GetFileName(swigCPtr);
    return ret;
  }

  public string GetArrayType() {
    string ret = ixmelor_fusionPINVOKE.CMSKFileData_GetArrayType(swigCPtr);
    return ret;
  }

  public int GetProbeSetIndiciesListCount() {
    int ret = ixmelor_fusionPINVOKE.CMSKFileData_GetProbeSetIndiciesListCount(swigCPtr);
    return ret;
  }

  public int GetProbeSetListCount() {
    int ret = ixmelor_fusionPINVOKE.CMSKFileData_GetProbeSetListCount(swigCPtr);
    return ret;
  }

  public string GetError() {
    string ret = ixmelor_fusionPINVOKE.CMSKFileData_GetError(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Writes the range bounds into the caller's begin and end iterator objects instead of returning
  /// them. A null argument is passed on as a null pointer.
  /// </summary>
  public void GetProbeSetIndiciesIterators(SWIGTYPE_p_affxmsk__ProbeSetIndiciesList__const_iterator begin, SWIGTYPE_p_affxmsk__ProbeSetIndiciesList__const_iterator end) {
    ixmelor_fusionPINVOKE.CMSKFileData_GetProbeSetIndiciesIterators(swigCPtr, SWIGTYPE_p_affxmsk__ProbeSetIndiciesList__const_iterator.getCPtr(begin), SWIGTYPE_p_affxmsk__ProbeSetIndiciesList__const_iterator.getCPtr(end));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public void GetProbeSetIterators(SWIGTYPE_p_affxmsk__ProbeSetList__const_iterator begin, SWIGTYPE_p_affxmsk__ProbeSetList__const_iterator end) {
    ixmelor_fusionPINVOKE.CMSKFileData_GetProbeSetIterators(swigCPtr, SWIGTYPE_p_affxmsk__ProbeSetList__const_iterator.getCPtr(begin), SWIGTYPE_p_affxmsk__ProbeSetList__const_iterator.getCPtr(end));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Reads the file named by the last SetFileName call. A false result is the only failure signal,
  /// because no pending-exception check follows.
  /// </summary>
  public bool Read() {
    bool ret = ixmelor_fusionPINVOKE.CMSKFileData_Read(swigCPtr);
    return ret;
  }

  public bool Exists() {
    bool ret = ixmelor_fusionPINVOKE.CMSKFileData_Exists(swigCPtr);
    return ret;
  }

  public void Clear() {
    ixmelor_fusionPINVOKE.CMSKFileData_Clear(swigCPtr);
  }

}

}
