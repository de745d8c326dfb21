/*
 * Wraps a native CHP file object: set a file name, call Read or ReadHeader, then take the header
 * and per-probe-set results, which come in expression, genotyping, universal and resequencing
 * forms. Each method forwards to a matching ixmelor_fusionPINVOKE function with swigCPtr. Result
 * wrappers share the native objects this instance holds.
 */
namespace com.dalrizo.fusion {

using System;
using System.Runtime.InteropServices;

public partial class CCHPFileData : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal static HandleRef getCPtr(CCHPFileData obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CCHPFileData() {
    Dispose();
  }

  public CCHPFileData() : this(ixmelor_fusionPINVOKE.new_CCHPFileData(), true) {
  }

  public CCHPFileHeader GetHeader() {
    // Wrapped with false and without a zero check, so it always refers to the header held inside
    // this object.
    CCHPFileHeader ret = new CCHPFileHeader(ixmelor_fusionPINVOKE.CCHPFileData_GetHeader(swigCPtr), false);
    return ret;
  }

  /// <summary>
  /// The index is passed straight to the native side, and a zero pointer comes back as null.
  /// </summary>
  public CExpressionProbeSetResults GetExpressionResults(int index) {
    IntPtr cPtr = ixmelor_fusionPINVOKE.CCHPFileData_GetExpressionResults(swigCPtr, index);
    // false marks a view into this object's results, the same way GetThisPtr in CCELFileData wraps
    // borrowed pointers.
    CExpressionProbeSetResults ret = (cPtr == IntPtr.Zero) ? null : new CExpressionProbeSetResults(cPtr, false);
    return ret;
  }

  public CGenotypeProbeSetResults GetGenotypingResults(int index) {
    IntPtr cPtr = ixmelor_fusionPINVOKE.CCHPFileData_GetGenotypingResults(swigCPtr, index);
    CGenotypeProbeSetResults ret = (cPtr == IntPtr.Zero) ? null : new CGenotypeProbeSetResults(cPtr, false);
    return ret;
  }

  public CUniversalProbeSetResults GetUniversalResults(int index) {
    IntPtr cPtr = ixmelor_fusionPINVOKE.CCHPFileData_GetUniversalResults(swigCPtr, index);
    CUniversalProbeSetResults ret = (cPtr == IntPtr.Zero) ? null : new CUniversalProbeSetResults(cPtr, false);
    return ret;
  }

  /// <summary>
  /// Resequencing results take no index and come back as null when the native pointer is zero.
  /// </summary>
  public CResequencingResults GetResequencingResults() {
    IntPtr cPtr = ixmelor_fusionPINVOKE.CCHPFileData_GetResequencingResults(swigCPtr);
    CResequencingResults ret = (cPtr == IntPtr.Zero) ? null : new CResequencingResults(cPtr, false);
    return ret;
  }

  public string GetError() {
    string ret = ixmelor_fusionPINVOKE.CCHPFileData_GetError(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Read and ReadHeader report success as a bool, and GetError gives the reason when they return
  /// false.
  /// </summary>
  public bool Read() {
    bool ret = ixmelor_fusionPINVOKE.CCHPFileData_Read(swigCPtr);
    return ret;
  }

  public bool ReadHeader() {
    bool ret = ixmelor_fusionPINVOKE.CCHPFileData_ReadHeader(swigCPtr);
    return ret;
  }

  public bool Exists() {
    bool ret = ixmelor_fusionPINVOKE.CCHPFileData_Exists(swigCPtr);
    return ret;
  }

  public bool IsXDACompatibleFile() {
    bool ret = ixmelor_fusionPINVOKE.CCHPFileData_IsXDACompatibleFile(swigCPtr);
    return ret;
  }

  public void SetFileName(string name) {
    ixmelor_fusionPINVOKE.CCHPFileData_SetFileName(swigCPtr, name);
  }

  public string GetFileName() {
    string ret = ixmelor_fusionPINVOKE.CCHPFileData_GetFileName(swigCPtr);
    return ret;
  }

  public void Clear() {
    ixmelor_fusionPINVOKE.CCHPFileData_Clear(swigCPtr);
  }

}
}
