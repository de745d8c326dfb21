/*
 * Wraps a native value described by a pointer and a size. It can be created empty, from a pointer
 * and size, or as a copy of another MIMEValue; SetValue replaces the contents, and GetValue
 * returns the pointer while reporting the size through a caller-supplied handle. Copy and
 * comparison members forward to native calls and rethrow pending native errors.
 */
namespace com.dalrizo.fusion {
using System;
using System.Runtime.InteropServices;

public partial class MIMEValue : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal static HandleRef getCPtr(MIMEValue obj) {
    if (obj != null) return obj.swigCPtr;
    return new HandleRef(null, IntPtr.Zero);
  }

  ~MIMEValue() {
    Dispose();
  }

  public MIMEValue() : this(affx_fusionPINVOKE.new_MIMEValue__SWIG_0(), true) {
  }

  public MIMEValue(SWIGTYPE_p_void value, uint size) : this(affx_fusionPINVOKE.new_MIMEValue__SWIG_1(SWIGTYPE_p_void.getCPtr(value), size), true) {
  }

  public MIMEValue(MIMEValue source) : this(affx_fusionPINVOKE.new_MIMEValue__SWIG_2(MIMEValue.getCPtr(source)), true) {
    if (affx_fusionPINVOKE.SWIGPendingException.Pending) throw affx_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public MIMEValue MIMEValue_copy(MIMEValue source) {
    // The returned pointer is wrapped with false, unlike the copy constructor, which passes true.
    MIMEValue ret = new MIMEValue(affx_fusionPINVOKE.MIMEValue_MIMEValue_copy(swigCPtr, MIMEValue.getCPtr(source)), false);
    if (affx_fusionPINVOKE.SWIGPendingException.Pending) throw affx_fusionPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool MIMEValue_equals(MIMEValue lhs) {
    bool ret = affx_fusionPINVOKE.MIMEValue_MIMEValue_equals(swigCPtr, MIMEValue.getCPtr(lhs));
    if (affx_fusionPINVOKE.SWIGPendingException.Pending) throw affx_fusionPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool MIMEValue_not_equals(MIMEValue lhs) {
    bool ret = affx_fusionPINVOKE.MIMEValue_MIMEValue_not_equals(swigCPtr, MIMEValue.getCPtr(lhs));
    if (affx_fusionPINVOKE.SWIGPendingException.Pending) throw affx_fusionPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Unlike the copy and comparison members, SetValue and Size do not check for a pending native
  /// exception.
  /// </summary>
  public void SetValue(SWIGTYPE_p_void value, uint size) {
    affx_fusionPINVOKE.MIMEValue_SetValue(swigCPtr, SWIGTYPE_p_void.getCPtr(value), size);
  }

  public SWIGTYPE_p_void GetValue(SWIGTYPE_p_unsigned_int size) {
    IntPtr cPtr = affx_fusionPINVOKE.MIMEValue_GetValue(swigCPtr, SWIGTYPE_p_unsigned_int.getCPtr(size));
    // A zero native pointer yields null rather than a wrapper; otherwise the wrapper is built with
    // false, so check the result for null before use.
    SWIGTYPE_p_void ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_void(cPtr, false);
    if (affx_fusionPINVOKE.SWIGPendingException.Pending) throw affx_fusionPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public uint Size() {
    uint ret = affx_fusionPINVOKE.MIMEValue_Size(swigCPtr);
    return ret;
  }
}

}
