/*
 * Extends the CProbeSetResults wrapper with a background value stored in the native object. The
 * calls made here use this class's own private swigCPtr.
 */
namespace com.dalrizo.fusion {

using System;
using System.Runtime.InteropServices;

public partial class CUniversalProbeSetResults : CProbeSetResults {
  private HandleRef swigCPtr;

  /// <summary>
  /// Declared new to hide the base class's getCPtr, so code that passes this type gets the derived
  /// handle.
  /// </summary>
  internal new static HandleRef getCPtr(CUniversalProbeSetResults obj) {
    if (obj != null)
      return obj.swigCPtr;
    else
      return new HandleRef(null, IntPtr.Zero);
  }

  ~CUniversalProbeSetResults() {
    Dispose();
  }

  public float GetBackground() {
    float ret = ixmelor_fusionPINVOKE.CUniversalProbeSetResults_GetBackground(swigCPtr);
    return ret;
  }

  public void SetBackground(float bg) {
    ixmelor_fusionPINVOKE.CUniversalProbeSetResults_SetBackground(swigCPtr, bg);
  }

  /// <summary>
  /// The result is wrapped without ownership, since it refers to the same native object as this instance.
  /// </summary>
  public CUniversalProbeSetResults CUniversalProbeSetResults_assign(CUniversalProbeSetResults src) {
    CUniversalProbeSetResults ret = new CUniversalProbeSetResults(ixmelor_fusionPINVOKE.CUniversalProbeSetResults_CUniversalProbeSetResults_assign(swigCPtr, CUniversalProbeSetResults.getCPtr(src)), false);
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The only public constructor creates a new native object that this wrapper owns.
  /// </summary>
  public CUniversalProbeSetResults() : this(ixmelor_fusionPINVOKE.new_CUniversalProbeSetResults(), true) {
  }

}

}
