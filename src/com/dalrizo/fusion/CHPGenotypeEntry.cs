/*
 * Wraps a native genotype entry: every getter and setter forwards through ixmelor_fusionPINVOKE to
 * the native object held in swigCPtr, so the managed instance keeps no field values of its own.
 * The full constructor sets the probe set name, the call byte and eight float scores in a single
 * native call. The default constructor leaves them at their native starting values for the setters
 * to change later.
 */
namespace com.dalrizo.fusion {

using System;
using System.Runtime.InteropServices;

public partial class CHPGenotypeEntry : IDisposable {
  /// <summary>
  /// Handle to the native object. HandleRef keeps this wrapper reachable for the length of each
  /// P/Invoke call, so the finalizer cannot run in the middle of one.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper is responsible for releasing the native object; both public
  /// constructors pass true.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// A null wrapper maps to a handle around IntPtr.Zero, so passing null into a native call hands
  /// native code a null pointer instead of throwing a NullReferenceException here.
  /// </summary>
  internal static HandleRef getCPtr(CHPGenotypeEntry obj) {
    if (obj != null)
      return obj.swigCPtr;
    else
      return new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Routes finalization through Dispose, so an owning wrapper that was never disposed still
  /// reaches native cleanup.
  /// </summary>
  ~CHPGenotypeEntry() {
    Dispose();
  }

  public CHPGenotypeEntry() : this(ixmelor_fusionPINVOKE.new_CHPGenotypeEntry__SWIG_0(), true) {
  }

  public CHPGenotypeEntry(SWIGTYPE_p_std__wstring probeSetname, byte call, float confidence, float RAS1, float RAS2, float AACall, float ABCall, float BBCall, float NoCall) : this(ixmelor_fusionPINVOKE.new_CHPGenotypeEntry__SWIG_1(SWIGTYPE_p_std__wstring.getCPtr(probeSetname), call, confidence, RAS1, RAS2, AACall, ABCall, BBCall, NoCall), true) {
    // Native failures are recorded as pending instead of crossing the boundary, and this check
    // turns them into a managed exception once the native constructor returns.
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Clear() {
    ixmelor_fusionPINVOKE.CHPGenotypeEntry_Clear(swigCPtr);
  }

  /// <summary>
  /// Copies zn's values into this native object and wraps the native result in a new owning wrapper
  /// (true). This differs from CUniversalProbeSetResults_assign, whose result does not own its
  /// native object.
  /// </summary>
  public CHPGenotypeEntry CHPGenotypeEntry_assign(CHPGenotypeEntry zn) {
    CHPGenotypeEntry ret = new CHPGenotypeEntry(ixmelor_fusionPINVOKE.CHPGenotypeEntry_CHPGenotypeEntry_assign(swigCPtr, CHPGenotypeEntry.getCPtr(zn)), true);
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns an owning wrapper around the native wstring, so the caller releases it independently
  /// of this entry.
  /// </summary>
  public SWIGTYPE_p_std__wstring GetProbeSetName() {
    SWIGTYPE_p_std__wstring ret = new SWIGTYPE_p_std__wstring(ixmelor_fusionPINVOKE.CHPGenotypeEntry_GetProbeSetName(swigCPtr), true);
    return ret;
  }

  public byte GetCall() {
    byte ret = ixmelor_fusionPINVOKE.CHPGenotypeEntry_GetCall(swigCPtr);
    return ret;
  }

  public float GetConfidence() {
    float ret = ixmelor_fusionPINVOKE.CHPGenotypeEntry_GetConfidence(swigCPtr);
    return ret;
  }

  public float GetRAS1() {
    float ret = ixmelor_fusionPINVOKE.CHPGenotypeEntry_GetRAS1(swigCPtr);
    return ret;
  }

  public float GetRAS2() {
    float ret = ixmelor_fusionPINVOKE.CHPGenotypeEntry_GetRAS2(swigCPtr);
    return ret;
  }

  public float GetAACall() {
    float ret = ixmelor_fusionPINVOKE.CHPGenotypeEntry_GetAACall(swigCPtr);
    return ret;
  }

  public float GetABCall() {
    float ret = ixmelor_fusionPINVOKE.CHPGenotypeEntry_GetABCall(swigCPtr);
    return ret;
  }

  public float GetBBCall() {
    float ret = ixmelor_fusionPINVOKE.CHPGenotypeEntry_GetBBCall(swigCPtr);
    return ret;
  }

  public float GetNoCall() {
    float ret = ixmelor_fusionPINVOKE.CHPGenotypeEntry_GetNoCall(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Among the setters, only this one checks for a pending native exception; the numeric setters
  /// make no such check.
  /// </summary>
  public void SetProbeSetName(SWIGTYPE_p_std__wstring p) {
    ixmelor_fusionPINVOKE.CHPGenotypeEntry_SetProbeSetName(swigCPtr, SWIGTYPE_p_std__wstring.getCPtr(p));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetCall(byte p) {
    ixmelor_fusionPINVOKE.CHPGenotypeEntry_SetCall(swigCPtr, p);
  }

  public void SetConfidence(float p) {
    ixmelor_fusionPINVOKE.CHPGenotypeEntry_SetConfidence(swigCPtr, p);
  }

  public void SetRAS1(float p) {
    ixmelor_fusionPINVOKE.CHPGenotypeEntry_SetRAS1(swigCPtr, p);
  }

  public void SetRAS2(float p) {
    ixmelor_fusionPINVOKE.CHPGenotypeEntry_SetRAS2(swigCPtr, p);
  }

  public void SetAACall(float p) {
    ixmelor_fusionPINVOKE.CHPGenotypeEntry_SetAACall(swigCPtr, p);
  }

  public void SetABCall(float p) {
    ixmelor_fusionPINVOKE.CHPGenotypeEntry_SetABCall(swigCPtr, p);
  }

  public void SetBBCall(float p) {
    ixmelor_fusionPINVOKE.CHPGenotypeEntry_SetBBCall(swigCPtr, p);
  }

  public void SetNoCall(float p) {
    ixmelor_fusionPINVOKE.CHPGenotypeEntry_SetNoCall(swigCPtr, p);
  }

}

}
