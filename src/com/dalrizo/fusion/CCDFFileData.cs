/*
 * Wraps two native objects behind managed handles. CCDFFileData creates and owns its native object
 * and forwards its file name, read, error and probe-set-name calls straight to
 * ixmelor_fusionPINVOKE with its stored handle. GetHeader hands out a CCDFFileHeader that does not
 * own its native memory. Each wrapper deletes its native object at most once, through Dispose or
 * its finalizer, and the wrappers enforce no call order of their own.
 */
namespace com.dalrizo.fusion {

using System;
using System.Runtime.InteropServices;

public class CCDFFileData : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True only when this wrapper must delete the native object; the public constructor sets it, and
  /// the wrapper returned by GetHeader does not.
  /// </summary>
  protected bool swigCMemOwn;

  internal CCDFFileData(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CCDFFileData obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CCDFFileData() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Cleared before the native delete, so no later Dispose or finalizer can delete the same
          // object again.
          swigCMemOwn = false;
          ixmelor_fusionPINVOKE.delete_CCDFFileData(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public CCDFFileData() : this(ixmelor_fusionPINVOKE.new_CCDFFileData(), true) {
  }

  public CCDFFileHeader GetHeader() {
    // false: disposing or finalizing the returned header deletes no native memory.
    CCDFFileHeader ret = new CCDFFileHeader(ixmelor_fusionPINVOKE.CCDFFileData_GetHeader(swigCPtr), false);
    return ret;
  }

  public string GetProbeSetName(int index) {
    string ret = ixmelor_fusionPINVOKE.CCDFFileData_GetProbeSetName(swigCPtr, index);
    return ret;
  }

  public string GetError() {
    string ret = ixmelor_fusionPINVOKE.CCDFFileData_GetError(swigCPtr);
    return ret;
  }

  public bool Read() {
    bool ret = ixmelor_fusionPINVOKE.CCDFFileData_Read(swigCPtr);
    return ret;
  }

  public void SetFileName(string name) {
    ixmelor_fusionPINVOKE.CCDFFileData_SetFileName(swigCPtr, name);
  }

}

public class CCDFFileHeader : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CCDFFileHeader(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CCDFFileHeader obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CCDFFileHeader() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ixmelor_fusionPINVOKE.delete_CCDFFileHeader(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public int GetNumProbeSets() {
    int ret = ixmelor_fusionPINVOKE.CCDFFileHeader_GetNumProbeSets(swigCPtr);
    return ret;
  }

}

}
