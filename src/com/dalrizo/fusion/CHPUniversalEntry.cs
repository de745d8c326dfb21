/*
 * Wraps a native entry that holds one background float. Construction, copying and access all
 * forward to the native object through ixmelor_fusionPINVOKE.
 */
namespace com.dalrizo.fusion {

using System;
using System.Runtime.InteropServices;

public partial class CHPUniversalEntry : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal static HandleRef getCPtr(CHPUniversalEntry obj) {
    if (obj != null)
      return obj.swigCPtr;
    else
      return new HandleRef(null, IntPtr.Zero);
  }

  ~CHPUniversalEntry() {
    Dispose();
  }

  public CHPUniversalEntry() : this(ixmelor_fusionPINVOKE.new_CHPUniversalEntry__SWIG_0(), true) {
  }

  /// <summary>
  /// Creates an owning wrapper whose native object starts with the given background value.
  /// </summary>
  public CHPUniversalEntry(float background) : this(ixmelor_fusionPINVOKE.new_CHPUniversalEntry__SWIG_1(background), true) {
  }

  public void Clear() {
    ixmelor_fusionPINVOKE.CHPUniversalEntry_Clear(swigCPtr);
  }

  /// <summary>
  /// Copies zn into this native object and returns a separate owning wrapper around the pointer the
  /// native assignment returns.
  /// </summary>
  public CHPUniversalEntry CHPUniversalEntry_assign(CHPUniversalEntry zn) {
    CHPUniversalEntry ret = new CHPUniversalEntry(ixmelor_fusionPINVOKE.CHPUniversalEntry_CHPUniversalEntry_assign(swigCPtr, CHPUniversalEntry.getCPtr(zn)), true);
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public float GetBackground() {
    float ret = ixmelor_fusionPINVOKE.CHPUniversalEntry_GetBackground(swigCPtr);
    return ret;
  }

  public void SetBackground(float p) {
    ixmelor_fusionPINVOKE.CHPUniversalEntry_SetBackground(swigCPtr, p);
  }

}

}
