/*
 * Wraps a native CHP header adapter object and forwards every query to it through
 * affx_fusionPINVOKE, passing the handle held in swigCPtr as the first argument. Numbers come back
 * as int, uint or an AssayType enum, and text comes back as SWIGTYPE_p_wstring wrappers. The void
 * members that take a list, info or zone handle check SWIGPendingException after the native call
 * and rethrow any queued error as a managed exception. The wrapper keeps no state besides the
 * handle and imposes no call order itself.
 */
namespace com.dalrizo.fusion {
using System;
using System.Runtime.InteropServices;

public partial class IFusionCHPHeaderAdapter : IDisposable {
  /// <summary>
  /// Native object handle passed to every P/Invoke call; HandleRef keeps this wrapper from being
  /// collected while a call that uses it is still running.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// A null wrapper becomes a zero pointer, so passing null reaches native code as a null pointer
  /// instead of throwing here.
  /// </summary>
  internal static HandleRef getCPtr(IFusionCHPHeaderAdapter obj) {
    if (obj != null) return obj.swigCPtr;
    return new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Finalizer defers to Dispose, so a wrapper the caller never disposed still goes through that
  /// path when collected.
  /// </summary>
  ~IFusionCHPHeaderAdapter() {
    Dispose();
  }

  public virtual int GetCols() {
    int ret = affx_fusionPINVOKE.IFusionCHPHeaderAdapter_GetCols(swigCPtr);
    return ret;
  }

  public virtual int GetRows() {
    int ret = affx_fusionPINVOKE.IFusionCHPHeaderAdapter_GetRows(swigCPtr);
    return ret;
  }

  public virtual int GetNumProbeSets() {
    int ret = affx_fusionPINVOKE.IFusionCHPHeaderAdapter_GetNumProbeSets(swigCPtr);
    return ret;
  }

  public virtual AssayType GetAssayType() {
    // The native int is cast straight to AssayType; C# enum casts do not validate, so an unlisted
    // code yields an unnamed enum value rather than an error.
    AssayType ret = (AssayType)affx_fusionPINVOKE.IFusionCHPHeaderAdapter_GetAssayType(swigCPtr);
    return ret;
  }

  public virtual SWIGTYPE_p_wstring GetChipType() {
    // Each call wraps the returned pointer in a new SWIGTYPE_p_wstring built with true, so
    // repeated calls give distinct wrapper objects.
    SWIGTYPE_p_wstring ret = new SWIGTYPE_p_wstring(affx_fusionPINVOKE.IFusionCHPHeaderAdapter_GetChipType(swigCPtr), true);
    return ret;
  }

  public virtual SWIGTYPE_p_wstring GetAlgName() {
    SWIGTYPE_p_wstring ret = new SWIGTYPE_p_wstring(affx_fusionPINVOKE.IFusionCHPHeaderAdapter_GetAlgName(swigCPtr), true);
    return ret;
  }

  public virtual SWIGTYPE_p_wstring GetAlgVersion() {
    SWIGTYPE_p_wstring ret = new SWIGTYPE_p_wstring(affx_fusionPINVOKE.IFusionCHPHeaderAdapter_GetAlgVersion(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// The method returns nothing and the list goes in by handle, so any output is what native code
  /// leaves in that list; create it first, as null becomes a zero pointer.
  /// </summary>
  public virtual void GetAlgorithmParameters(SWIGTYPE_p_std__listTzensaro_fusion_io__FusionTagValuePairType_t values) {
    affx_fusionPINVOKE.IFusionCHPHeaderAdapter_GetAlgorithmParameters(swigCPtr, SWIGTYPE_p_std__listTzensaro_fusion_io__FusionTagValuePairType_t.getCPtr(values));
    // Rethrows any exception the native call left pending, so a native failure surfaces here as a
    // managed exception.
    if (affx_fusionPINVOKE.SWIGPendingException.Pending) throw affx_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual uint GetAlgorithmParameterCount() {
    uint ret = affx_fusionPINVOKE.IFusionCHPHeaderAdapter_GetAlgorithmParameterCount(swigCPtr);
    return ret;
  }

  public virtual void GetSummaryParameters(SWIGTYPE_p_std__listTzensaro_fusion_io__FusionTagValuePairType_t values) {
    affx_fusionPINVOKE.IFusionCHPHeaderAdapter_GetSummaryParameters(swigCPtr, SWIGTYPE_p_std__listTzensaro_fusion_io__FusionTagValuePairType_t.getCPtr(values));
    if (affx_fusionPINVOKE.SWIGPendingException.Pending) throw affx_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual SWIGTYPE_p_wstring GetParentCellFile() {
    SWIGTYPE_p_wstring ret = new SWIGTYPE_p_wstring(affx_fusionPINVOKE.IFusionCHPHeaderAdapter_GetParentCellFile(swigCPtr), true);
    return ret;
  }

  public virtual SWIGTYPE_p_wstring GetProgID() {
    SWIGTYPE_p_wstring ret = new SWIGTYPE_p_wstring(affx_fusionPINVOKE.IFusionCHPHeaderAdapter_GetProgID(swigCPtr), true);
    return ret;
  }

  public virtual SWIGTYPE_p_wstring GetAlgorithmParameter(SWIGTYPE_p_wchar_t tag) {
    SWIGTYPE_p_wstring ret = new SWIGTYPE_p_wstring(affx_fusionPINVOKE.IFusionCHPHeaderAdapter_GetAlgorithmParameter(swigCPtr, SWIGTYPE_p_wchar_t.getCPtr(tag)), true);
    return ret;
  }

  public virtual SWIGTYPE_p_wstring GetSummaryParameter(SWIGTYPE_p_wchar_t tag) {
    SWIGTYPE_p_wstring ret = new SWIGTYPE_p_wstring(affx_fusionPINVOKE.IFusionCHPHeaderAdapter_GetSummaryParameter(swigCPtr, SWIGTYPE_p_wchar_t.getCPtr(tag)), true);
    return ret;
  }

  public virtual void GetBackgroundZoneInfo(BackgroundZoneInfo info) {
    affx_fusionPINVOKE.IFusionCHPHeaderAdapter_GetBackgroundZoneInfo(swigCPtr, BackgroundZoneInfo.getCPtr(info));
    if (affx_fusionPINVOKE.SWIGPendingException.Pending) throw affx_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual void GetBackgroundZones(SWIGTYPE_p_std__listTaffxchp___BackgroundZoneType_t zones) {
    affx_fusionPINVOKE.IFusionCHPHeaderAdapter_GetBackgroundZones(swigCPtr, SWIGTYPE_p_std__listTaffxchp___BackgroundZoneType_t.getCPtr(zones));
    if (affx_fusionPINVOKE.SWIGPendingException.Pending) throw affx_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns nothing: type is passed by handle along with the x and y values, so any result is seen
  /// through that object.
  /// </summary>
  public virtual void GetBackgroundZone(BackgroundZoneType type, int x, int y) {
    affx_fusionPINVOKE.IFusionCHPHeaderAdapter_GetBackgroundZone(swigCPtr, BackgroundZoneType.getCPtr(type), x, y);
    if (affx_fusionPINVOKE.SWIGPendingException.Pending) throw affx_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public virtual int GetMagic() {
    int ret = affx_fusionPINVOKE.IFusionCHPHeaderAdapter_GetMagic(swigCPtr);
    return ret;
  }

  public virtual int GetVersion() {
    int ret = affx_fusionPINVOKE.IFusionCHPHeaderAdapter_GetVersion(swigCPtr);
    return ret;
  }
}

}
