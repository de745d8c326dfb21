/*
 * Wraps a native CEL header object and exposes its fields as getter and setter pairs, each
 * forwarding to a matching ixmelor_fusionPINVOKE function with swigCPtr as the first argument.
 * Beyond plain fields it has Parse methods that take no arguments and return nothing, counters
 * that change in place, and algorithm parameters kept as tag/value pairs that can be listed by
 * index or looked up by tag. Only the grid-corner setter and the overload that takes native string
 * wrappers check for a pending native exception afterward.
 */
namespace com.dalrizo.fusion {

using System;
using System.Runtime.InteropServices;

public partial class CCELFileHeaderData : IDisposable {
  /// <summary>
  /// HandleRef keeps this wrapper reachable while a native call that received the handle is
  /// running.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// A null wrapper maps to a handle around IntPtr.Zero, so native functions get a null pointer
  /// instead of the call failing in managed code.
  /// </summary>
  internal static HandleRef getCPtr(CCELFileHeaderData obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Finalization goes through Dispose, so an undisposed header still takes the same release path
  /// when collected.
  /// </summary>
  ~CCELFileHeaderData() {
    Dispose();
  }

  /// <summary>
  /// Passes true for a fresh native header, unlike the false used when CCELFileData.GetHeader wraps
  /// a header held inside a file object.
  /// </summary>
  public CCELFileHeaderData() : this(ixmelor_fusionPINVOKE.new_CCELFileHeaderData(), true) {
  }

  public void Clear() {
    ixmelor_fusionPINVOKE.CCELFileHeaderData_Clear(swigCPtr);
  }

  public void SetMagic(int i) {
    ixmelor_fusionPINVOKE.CCELFileHeaderData_SetMagic(swigCPtr, i);
  }

  public int GetMagic() {
    int ret = ixmelor_fusionPINVOKE.CCELFileHeaderData_GetMagic(swigCPtr);
    return ret;
  }

  public void SetVersion(int i) {
    ixmelor_fusionPINVOKE.CCELFileHeaderData_SetVersion(swigCPtr, i);
  }

  public int GetVersion() {
    int ret = ixmelor_fusionPINVOKE.CCELFileHeaderData_GetVersion(swigCPtr);
    return ret;
  }

  public void SetCols(int i) {
    ixmelor_fusionPINVOKE.CCELFileHeaderData_SetCols(swigCPtr, i);
  }

  public int GetCols() {
    int ret = ixmelor_fusionPINVOKE.CCELFileHeaderData_GetCols(swigCPtr);
    return ret;
  }

  public void SetRows(int i) {
    ixmelor_fusionPINVOKE.CCELFileHeaderData_SetRows(swigCPtr, i);
  }

  public int GetRows() {
    int ret = ixmelor_fusionPINVOKE.CCELFileHeaderData_GetRows(swigCPtr);
    return ret;
  }

  public void SetCells(int i) {
    ixmelor_fusionPINVOKE.CCELFileHeaderData_SetCells(swigCPtr, i);
  }

  public int GetCells() {
    int ret = ixmelor_fusionPINVOKE.CCELFileHeaderData_GetCells(swigCPtr);
    return ret;
  }

  /// <summary>
  /// AppendHeader and SetHeader call separate native functions for the same header text; the string
  /// crosses the boundary unchanged.
  /// </summary>
  public void AppendHeader(string p) {
    ixmelor_fusionPINVOKE.CCELFileHeaderData_AppendHeader(swigCPtr, p);
  }

  public void SetHeader(string p) {
    ixmelor_fusionPINVOKE.CCELFileHeaderData_SetHeader(swigCPtr, p);
  }

  public string GetHeader() {
    string ret = ixmelor_fusionPINVOKE.CCELFileHeaderData_GetHeader(swigCPtr);
    return ret;
  }

  public void SetAlg(string p) {
    ixmelor_fusionPINVOKE.CCELFileHeaderData_SetAlg(swigCPtr, p);
  }

  public string GetAlg() {
    string ret = ixmelor_fusionPINVOKE.CCELFileHeaderData_GetAlg(swigCPtr);
    return ret;
  }

  public void SetParams(string p) {
    ixmelor_fusionPINVOKE.CCELFileHeaderData_SetParams(swigCPtr, p);
  }

  public string GetParams() {
    string ret = ixmelor_fusionPINVOKE.CCELFileHeaderData_GetParams(swigCPtr);
    return ret;
  }

  public void ParseChipType() {
    ixmelor_fusionPINVOKE.CCELFileHeaderData_ParseChipType(swigCPtr);
  }

  public void SetChipType(string p) {
    ixmelor_fusionPINVOKE.CCELFileHeaderData_SetChipType(swigCPtr, p);
  }

  public string GetChipType() {
    string ret = ixmelor_fusionPINVOKE.CCELFileHeaderData_GetChipType(swigCPtr);
    return ret;
  }

  public void ParseDatHeader() {
    ixmelor_fusionPINVOKE.CCELFileHeaderData_ParseDatHeader(swigCPtr);
  }

  /// <summary>
  /// The overload without arguments calls a different native function from the one that takes a
  /// string, so it does not forward to SetDatHeader(string) with a default.
  /// </summary>
  public void SetDatHeader() {
    ixmelor_fusionPINVOKE.CCELFileHeaderData_SetDatHeader__SWIG_0(swigCPtr);
  }

  public void SetDatHeader(string p) {
    ixmelor_fusionPINVOKE.CCELFileHeaderData_SetDatHeader__SWIG_1(swigCPtr, p);
  }

  public string GetDatHeader() {
    string ret = ixmelor_fusionPINVOKE.CCELFileHeaderData_GetDatHeader(swigCPtr);
    return ret;
  }

  public void SetMargin(int i) {
    ixmelor_fusionPINVOKE.CCELFileHeaderData_SetMargin(swigCPtr, i);
  }

  public int GetMargin() {
    int ret = ixmelor_fusionPINVOKE.CCELFileHeaderData_GetMargin(swigCPtr);
    return ret;
  }

  public void SetOutliers(uint l) {
    ixmelor_fusionPINVOKE.CCELFileHeaderData_SetOutliers(swigCPtr, l);
  }

  public uint GetOutliers() {
    uint ret = ixmelor_fusionPINVOKE.CCELFileHeaderData_GetOutliers(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Increment and Decrement change the stored outlier count in place on the native side, so there
  /// is no read-modify-write in C#.
  /// </summary>
  public void IncrementOutliers() {
    ixmelor_fusionPINVOKE.CCELFileHeaderData_IncrementOutliers(swigCPtr);
  }

  public void DecrementOutliers() {
    ixmelor_fusionPINVOKE.CCELFileHeaderData_DecrementOutliers(swigCPtr);
  }

  public void SetMasked(uint l) {
    ixmelor_fusionPINVOKE.CCELFileHeaderData_SetMasked(swigCPtr, l);
  }

  public uint GetMasked() {
    uint ret = ixmelor_fusionPINVOKE.CCELFileHeaderData_GetMasked(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Masked counts work the same way as outliers: read as uint, set whole, or changed in place.
  /// </summary>
  public void IncrementMasked() {
    ixmelor_fusionPINVOKE.CCELFileHeaderData_IncrementMasked(swigCPtr);
  }

  public void DecrementMasked() {
    ixmelor_fusionPINVOKE.CCELFileHeaderData_DecrementMasked(swigCPtr);
  }

  public void ParseAlgorithmParameters() {
    ixmelor_fusionPINVOKE.CCELFileHeaderData_ParseAlgorithmParameters(swigCPtr);
  }

  /// <summary>
  /// This overload takes native string wrappers, and their handles are passed through getCPtr. The
  /// pending-exception check rethrows any native error as a managed exception.
  /// </summary>
  public void AddAlgorithmParameter(SWIGTYPE_p_std__string tag, SWIGTYPE_p_std__string value) {
    ixmelor_fusionPINVOKE.CCELFileHeaderData_AddAlgorithmParameter__SWIG_0(swigCPtr, SWIGTYPE_p_std__string.getCPtr(tag), SWIGTYPE_p_std__string.getCPtr(value));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Managed strings go straight to a separate native function, and this overload does not check
  /// for a pending exception.
  /// </summary>
  public void AddAlgorithmParameter(string tag, string value) {
    ixmelor_fusionPINVOKE.CCELFileHeaderData_AddAlgorithmParameter__SWIG_1(swigCPtr, tag, value);
  }

  public void SetAlgorithmParameter(string tag, string value) {
    ixmelor_fusionPINVOKE.CCELFileHeaderData_SetAlgorithmParameter(swigCPtr, tag, value);
  }

  public string GetAlgorithmParameter(string tag) {
    string ret = ixmelor_fusionPINVOKE.CCELFileHeaderData_GetAlgorithmParameter(swigCPtr, tag);
    return ret;
  }

  /// <summary>
  /// Tags are listed by integer index; GetNumberAlgorithmParameters gives the count to iterate
  /// over.
  /// </summary>
  public string GetAlgorithmParameterTag(int index) {
    string ret = ixmelor_fusionPINVOKE.CCELFileHeaderData_GetAlgorithmParameterTag(swigCPtr, index);
    return ret;
  }

  public int GetNumberAlgorithmParameters() {
    int ret = ixmelor_fusionPINVOKE.CCELFileHeaderData_GetNumberAlgorithmParameters(swigCPtr);
    return ret;
  }

  public string GetAlgorithmParameters() {
    string ret = ixmelor_fusionPINVOKE.CCELFileHeaderData_GetAlgorithmParameters(swigCPtr);
    return ret;
  }

  public void SetGridCorners(GridCoordinatesType grid) {
    ixmelor_fusionPINVOKE.CCELFileHeaderData_SetGridCorners(swigCPtr, GridCoordinatesType.getCPtr(grid));
    // Turns a native error recorded during the call into a managed exception before returning.
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public void ParseCorners() {
    ixmelor_fusionPINVOKE.CCELFileHeaderData_ParseCorners(swigCPtr);
  }

  public GridCoordinatesType GetGridCorners() {
    // Wrapped with true, so the returned corners are treated as their own native value and not as
    // a view into this header.
    GridCoordinatesType ret = new GridCoordinatesType(ixmelor_fusionPINVOKE.CCELFileHeaderData_GetGridCorners(swigCPtr), true);
    return ret;
  }

}

}
