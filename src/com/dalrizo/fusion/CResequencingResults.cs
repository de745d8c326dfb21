/*
 * Holds four native arrays of resequencing output: called bases, scores, force calls and original
 * calls. Each array has the same set of accessors: a non-owning view of the whole native vector,
 * an indexed getter, a size, a resize and an indexed setter. Indexes and sizes are forwarded to
 * native code without managed checks, so callers size an array before reading or writing it by
 * index.
 */
namespace com.dalrizo.fusion {

using System;
using System.Runtime.InteropServices;

public partial class CResequencingResults : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal static HandleRef getCPtr(CResequencingResults obj) {
    if (obj != null)
      return obj.swigCPtr;
    else
      return new HandleRef(null, IntPtr.Zero);
  }

  ~CResequencingResults() {
    Dispose();
  }

  public CResequencingResults() : this(ixmelor_fusionPINVOKE.new_CResequencingResults(), true) {
  }

  public void Clear() {
    ixmelor_fusionPINVOKE.CResequencingResults_Clear(swigCPtr);
  }

  /// <summary>
  /// The view does not own the vector (false), so it is only valid while this results object is
  /// alive and must not outlive it.
  /// </summary>
  public SWIGTYPE_p_std__vectorTchar_t GetCalledBases() {
    SWIGTYPE_p_std__vectorTchar_t ret = new SWIGTYPE_p_std__vectorTchar_t(ixmelor_fusionPINVOKE.CResequencingResults_GetCalledBases(swigCPtr), false);
    return ret;
  }

  public char GetCalledBase(int index) {
    char ret = ixmelor_fusionPINVOKE.CResequencingResults_GetCalledBase(swigCPtr, index);
    return ret;
  }

  public int GetCalledBasesSize() {
    int ret = ixmelor_fusionPINVOKE.CResequencingResults_GetCalledBasesSize(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Sets the length that GetCalledBasesSize reports. For example, after ResizeCalledBases(10) the
  /// size reads 10, and indexes 0 to 9 address existing elements.
  /// </summary>
  public void ResizeCalledBases(int size) {
    ixmelor_fusionPINVOKE.CResequencingResults_ResizeCalledBases(swigCPtr, size);
  }

  public void SetCalledBase(int index, char call) {
    ixmelor_fusionPINVOKE.CResequencingResults_SetCalledBase(swigCPtr, index, call);
  }

  public SWIGTYPE_p_std__vectorTfloat_t GetScores() {
    SWIGTYPE_p_std__vectorTfloat_t ret = new SWIGTYPE_p_std__vectorTfloat_t(ixmelor_fusionPINVOKE.CResequencingResults_GetScores(swigCPtr), false);
    return ret;
  }

  public float GetScore(int index) {
    float ret = ixmelor_fusionPINVOKE.CResequencingResults_GetScore(swigCPtr, index);
    return ret;
  }

  public int GetScoresSize() {
    int ret = ixmelor_fusionPINVOKE.CResequencingResults_GetScoresSize(swigCPtr);
    return ret;
  }

  public void ResizeScores(int size) {
    ixmelor_fusionPINVOKE.CResequencingResults_ResizeScores(swigCPtr, size);
  }

  public void SetScore(int index, float score) {
    ixmelor_fusionPINVOKE.CResequencingResults_SetScore(swigCPtr, index, score);
  }

  /// <summary>
  /// Like the other whole-vector getters, this returns a non-owning view into this object's native
  /// storage.
  /// </summary>
  public SWIGTYPE_p_std__vectorTaffxchp___ForceCallType_t GetForceCalls() {
    SWIGTYPE_p_std__vectorTaffxchp___ForceCallType_t ret = new SWIGTYPE_p_std__vectorTaffxchp___ForceCallType_t(ixmelor_fusionPINVOKE.CResequencingResults_GetForceCalls(swigCPtr), false);
    return ret;
  }

  /// <summary>
  /// Unlike the vector views, a single element comes back in an owning wrapper (true), so the
  /// caller is responsible for releasing it. To change the stored element, pass a value to
  /// SetForceCall.
  /// </summary>
  public ForceCallType GetForceCall(int index) {
    ForceCallType ret = new ForceCallType(ixmelor_fusionPINVOKE.CResequencingResults_GetForceCall(swigCPtr, index), true);
    return ret;
  }

  public int GetForceCallsSize() {
    int ret = ixmelor_fusionPINVOKE.CResequencingResults_GetForceCallsSize(swigCPtr);
    return ret;
  }

  public void ResizeForceCalls(int size) {
    ixmelor_fusionPINVOKE.CResequencingResults_ResizeForceCalls(swigCPtr, size);
  }

  /// <summary>
  /// Only the setters that take a wrapped struct check for a pending native exception. A null call
  /// is forwarded as a null pointer.
  /// </summary>
  public void SetForceCall(int index, ForceCallType call) {
    ixmelor_fusionPINVOKE.CResequencingResults_SetForceCall(swigCPtr, index, ForceCallType.getCPtr(call));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public SWIGTYPE_p_std__vectorTaffxchp___BaseCallType_t GetOrigCalls() {
    SWIGTYPE_p_std__vectorTaffxchp___BaseCallType_t ret = new SWIGTYPE_p_std__vectorTaffxchp___BaseCallType_t(ixmelor_fusionPINVOKE.CResequencingResults_GetOrigCalls(swigCPtr), false);
    return ret;
  }

  /// <summary>
  /// Follows the same ownership pattern as GetForceCall: the caller releases the returned
  /// BaseCallType.
  /// </summary>
  public BaseCallType GetOrigCall(int index) {
    BaseCallType ret = new BaseCallType(ixmelor_fusionPINVOKE.CResequencingResults_GetOrigCall(swigCPtr, index), true);
    return ret;
  }

  public int GetOrigCallsSize() {
    int ret = ixmelor_fusionPINVOKE.CResequencingResults_GetOrigCallsSize(swigCPtr);
    return ret;
  }

  public void ResizeOrigCalls(int size) {
    ixmelor_fusionPINVOKE.CResequencingResults_ResizeOrigCalls(swigCPtr, size);
  }

  public void SetOrigCall(int index, BaseCallType call) {
    ixmelor_fusionPINVOKE.CResequencingResults_SetOrigCall(swigCPtr, index, BaseCallType.getCPtr(call));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
