/*
 * Wraps a native file reader used in the same order: SetFileName, then Read, then GetProbeSetCount
 * and the indexed name and probe-pair lookups. Exists and Read take no path and use the stored
 * name. Clear resets the native state.
 */
namespace com.dalrizo.fusion {

using System;
using System.Runtime.InteropServices;

public partial class CPSIFileData : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal static HandleRef getCPtr(CPSIFileData obj) {
    if (obj != null)
      return obj.swigCPtr;
    else
      return new HandleRef(null, IntPtr.Zero);
  }

  ~CPSIFileData() {
    Dispose();
  }

  public CPSIFileData() : this(ixmelor_fusionPINVOKE.new_CPSIFileData(), true) {
  }

  public void SetFileName(string name) {
    ixmelor_fusionPINVOKE.CPSIFileData_SetFileName(swigCPtr, name);
  }

  public string GetFileName() {
    string ret = ixmelor_fusionPINVOKE.CPSIFileData_GetFileName(swigCPtr);
    return ret;
  }

  public int GetProbeSetCount() {
    int ret = ixmelor_fusionPINVOKE.CPSIFileData_GetProbeSetCount(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The index reaches native code without any managed range check, and the same holds for
  /// GetProbePairs.
  /// </summary>
  public string GetProbeSetName(int index) {
    string ret = ixmelor_fusionPINVOKE.CPSIFileData_GetProbeSetName(swigCPtr, index);
    return ret;
  }

  public int GetProbePairs(int index) {
    int ret = ixmelor_fusionPINVOKE.CPSIFileData_GetProbePairs(swigCPtr, index);
    return ret;
  }

  public bool Read() {
    bool ret = ixmelor_fusionPINVOKE.CPSIFileData_Read(swigCPtr);
    return ret;
  }

  public bool Exists() {
    bool ret = ixmelor_fusionPINVOKE.CPSIFileData_Exists(swigCPtr);
    return ret;
  }

  public void Clear() {
    ixmelor_fusionPINVOKE.CPSIFileData_Clear(swigCPtr);
  }

}

}
