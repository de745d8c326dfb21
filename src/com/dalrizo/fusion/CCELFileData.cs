/*
 * Wraps a native CEL file object so managed code can read a file's header and per-cell values, and
 * can also fill one in cell by cell. Apart from the constructor, getCPtr, the static XYToIndex and
 * the constants, each public method forwards to a matching function on ixmelor_fusionPINVOKE with
 * swigCPtr as the first argument and returns the native result unchanged. Cells are addressed
 * either by one index or by an x,y pair, and each pair of overloads calls its own native function.
 * Five calls that pass wrapper objects check the bridge's pending-exception slot afterwards and
 * rethrow what it holds in managed code.
 */
namespace com.dalrizo.fusion {

using System;
using System.Runtime.InteropServices;

public partial class CCELFileData : IDisposable {
  /// <summary>
  /// HandleRef pairs the native address with this wrapper, so the wrapper stays reachable for the
  /// garbage collector while a native call that received the handle is still running.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// A null wrapper becomes a handle to IntPtr.Zero, so callers that pass null send a null native
  /// pointer rather than failing with a managed NullReferenceException here.
  /// </summary>
  internal static HandleRef getCPtr(CCELFileData obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Finalization goes through Dispose, so a wrapper that was never disposed still takes the same
  /// release path when it is collected.
  /// </summary>
  ~CCELFileData() {
    Dispose();
  }

  /// <summary>
  /// Creates a fresh native object and passes true as the second argument, unlike the borrowed
  /// pointers wrapped with false in GetThisPtr and GetHeader.
  /// </summary>
  public CCELFileData() : this(ixmelor_fusionPINVOKE.new_CCELFileData(), true) {
  }

  public void SetError(string str) {
    ixmelor_fusionPINVOKE.CCELFileData_SetError(swigCPtr, str);
  }

  public string GetError() {
    string ret = ixmelor_fusionPINVOKE.CCELFileData_GetError(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Returns the native object's own pointer wrapped again. The wrapper uses false, so the new
  /// object and this one share a single native instance.
  /// </summary>
  public CCELFileData GetThisPtr() {
    IntPtr cPtr = ixmelor_fusionPINVOKE.CCELFileData_GetThisPtr(swigCPtr);
    // A zero pointer gives null instead of a wrapper around an empty address.
    CCELFileData ret = (cPtr == IntPtr.Zero) ? null : new CCELFileData(cPtr, false);
    return ret;
  }

  public void SetFileName(string str) {
    ixmelor_fusionPINVOKE.CCELFileData_SetFileName(swigCPtr, str);
  }

  public string GetFileName() {
    string ret = ixmelor_fusionPINVOKE.CCELFileData_GetFileName(swigCPtr);
    return ret;
  }

  public string GetHeaderKey(string key) {
    string ret = ixmelor_fusionPINVOKE.CCELFileData_GetHeaderKey(swigCPtr, key);
    return ret;
  }

  public int GetVersion() {
    int ret = ixmelor_fusionPINVOKE.CCELFileData_GetVersion(swigCPtr);
    return ret;
  }

  public int GetCols() {
    int ret = ixmelor_fusionPINVOKE.CCELFileData_GetCols(swigCPtr);
    return ret;
  }

  public int GetRows() {
    int ret = ixmelor_fusionPINVOKE.CCELFileData_GetRows(swigCPtr);
    return ret;
  }

  public int GetNumCells() {
    int ret = ixmelor_fusionPINVOKE.CCELFileData_GetNumCells(swigCPtr);
    return ret;
  }

  public string GetHeaderString() {
    string ret = ixmelor_fusionPINVOKE.CCELFileData_GetHeaderString(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The pointer is wrapped with false and without a zero check, so the result always refers into
  /// this object's header rather than a separate native copy.
  /// </summary>
  public CCELFileHeaderData GetHeader() {
    CCELFileHeaderData ret = new CCELFileHeaderData(ixmelor_fusionPINVOKE.CCELFileData_GetHeader(swigCPtr), false);
    return ret;
  }

  public string GetAlg() {
    string ret = ixmelor_fusionPINVOKE.CCELFileData_GetAlg(swigCPtr);
    return ret;
  }

  public string GetParams() {
    string ret = ixmelor_fusionPINVOKE.CCELFileData_GetParams(swigCPtr);
    return ret;
  }

  public string GetAlgorithmParameter(string tag) {
    string ret = ixmelor_fusionPINVOKE.CCELFileData_GetAlgorithmParameter(swigCPtr, tag);
    return ret;
  }

  public string GetAlgorithmParameterTag(int index) {
    string ret = ixmelor_fusionPINVOKE.CCELFileData_GetAlgorithmParameterTag(swigCPtr, index);
    return ret;
  }

  public int GetNumberAlgorithmParameters() {
    int ret = ixmelor_fusionPINVOKE.CCELFileData_GetNumberAlgorithmParameters(swigCPtr);
    return ret;
  }

  public string GetAlgorithmParameters() {
    string ret = ixmelor_fusionPINVOKE.CCELFileData_GetAlgorithmParameters(swigCPtr);
    return ret;
  }

  public string GetDatHeader() {
    string ret = ixmelor_fusionPINVOKE.CCELFileData_GetDatHeader(swigCPtr);
    return ret;
  }

  public string GetChipType() {
    string ret = ixmelor_fusionPINVOKE.CCELFileData_GetChipType(swigCPtr);
    return ret;
  }

  public int GetCellMargin() {
    int ret = ixmelor_fusionPINVOKE.CCELFileData_GetCellMargin(swigCPtr);
    return ret;
  }

  public uint GetNumOutliers() {
    uint ret = ixmelor_fusionPINVOKE.CCELFileData_GetNumOutliers(swigCPtr);
    return ret;
  }

  public uint GetNumMasked() {
    uint ret = ixmelor_fusionPINVOKE.CCELFileData_GetNumMasked(swigCPtr);
    return ret;
  }

  public GridCoordinatesType GetGridCorners() {
    // Wrapped with true, unlike GetHeader, so the returned grid corners are treated as a separate
    // native value and not as a view into this object.
    GridCoordinatesType ret = new GridCoordinatesType(ixmelor_fusionPINVOKE.CCELFileData_GetGridCorners(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// IndexToX and IndexToY convert a single cell index into its column and row. XYToIndex converts
  /// back using the dimensions held by the native object.
  /// </summary>
  public int IndexToX(int index) {
    int ret = ixmelor_fusionPINVOKE.CCELFileData_IndexToX(swigCPtr, index);
    return ret;
  }

  public int IndexToY(int index) {
    int ret = ixmelor_fusionPINVOKE.CCELFileData_IndexToY(swigCPtr, index);
    return ret;
  }

  public int XYToIndex(int x, int y) {
    int ret = ixmelor_fusionPINVOKE.CCELFileData_XYToIndex__SWIG_0(swigCPtr, x, y);
    return ret;
  }

  /// <summary>
  /// The static overload needs no instance. Row and column counts are passed in explicitly, so the
  /// conversion can run before any file has been read.
  /// </summary>
  public static int XYToIndex(int x, int y, int r, int c) {
    int ret = ixmelor_fusionPINVOKE.CCELFileData_XYToIndex__SWIG_1(x, y, r, c);
    return ret;
  }

  /// <summary>
  /// The caller supplies the entry object; a null entry goes down as a zero pointer through
  /// getCPtr.
  /// </summary>
  public void GetEntry(int index, CELFileEntryType entry) {
    ixmelor_fusionPINVOKE.CCELFileData_GetEntry__SWIG_0(swigCPtr, index, CELFileEntryType.getCPtr(entry));
    // The native side records an error instead of throwing across the boundary. Checking Pending
    // right after the call turns it into a managed exception before the caller reads the entry.
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same pending-exception handling as the index overload, with the cell located by x,y instead.
  /// </summary>
  public void GetEntry(int x, int y, CELFileEntryType entry) {
    ixmelor_fusionPINVOKE.CCELFileData_GetEntry__SWIG_1(swigCPtr, x, y, CELFileEntryType.getCPtr(entry));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Transcriptome entries use their own entry type and native functions, separate from the
  /// CELFileEntryType path above.
  /// </summary>
  public void GetTranscriptomeEntry(int index, CELFileTranscriptomeEntryType entry) {
    ixmelor_fusionPINVOKE.CCELFileData_GetTranscriptomeEntry__SWIG_0(swigCPtr, index, CELFileTranscriptomeEntryType.getCPtr(entry));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public void GetTranscriptomeEntry(int x, int y, CELFileTranscriptomeEntryType entry) {
    ixmelor_fusionPINVOKE.CCELFileData_GetTranscriptomeEntry__SWIG_1(swigCPtr, x, y, CELFileTranscriptomeEntryType.getCPtr(entry));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Intensity, Stdv and Pixels each have index and x,y overloads that read one cell value from the
  /// native object.
  /// </summary>
  public float GetIntensity(int index) {
    float ret = ixmelor_fusionPINVOKE.CCELFileData_GetIntensity__SWIG_0(swigCPtr, index);
    return ret;
  }

  public float GetIntensity(int x, int y) {
    float ret = ixmelor_fusionPINVOKE.CCELFileData_GetIntensity__SWIG_1(swigCPtr, x, y);
    return ret;
  }

  public float GetStdv(int index) {
    float ret = ixmelor_fusionPINVOKE.CCELFileData_GetStdv__SWIG_0(swigCPtr, index);
    return ret;
  }

  public float GetStdv(int x, int y) {
    float ret = ixmelor_fusionPINVOKE.CCELFileData_GetStdv__SWIG_1(swigCPtr, x, y);
    return ret;
  }

  public short GetPixels(int index) {
    short ret = ixmelor_fusionPINVOKE.CCELFileData_GetPixels__SWIG_0(swigCPtr, index);
    return ret;
  }

  public short GetPixels(int x, int y) {
    short ret = ixmelor_fusionPINVOKE.CCELFileData_GetPixels__SWIG_1(swigCPtr, x, y);
    return ret;
  }

  /// <summary>
  /// Here the x,y overload comes first, so the native suffixes are in the opposite order from
  /// GetIntensity: _SWIG_0 takes x,y and _SWIG_1 takes an index.
  /// </summary>
  public bool IsMasked(int x, int y) {
    bool ret = ixmelor_fusionPINVOKE.CCELFileData_IsMasked__SWIG_0(swigCPtr, x, y);
    return ret;
  }

  public bool IsMasked(int index) {
    bool ret = ixmelor_fusionPINVOKE.CCELFileData_IsMasked__SWIG_1(swigCPtr, index);
    return ret;
  }

  public bool IsOutlier(int x, int y) {
    bool ret = ixmelor_fusionPINVOKE.CCELFileData_IsOutlier__SWIG_0(swigCPtr, x, y);
    return ret;
  }

  public bool IsOutlier(int index) {
    bool ret = ixmelor_fusionPINVOKE.CCELFileData_IsOutlier__SWIG_1(swigCPtr, index);
    return ret;
  }

  public void Close() {
    ixmelor_fusionPINVOKE.CCELFileData_Close(swigCPtr);
  }

  public uint GetFileSize() {
    uint ret = ixmelor_fusionPINVOKE.CCELFileData_GetFileSize(swigCPtr);
    return ret;
  }

  public bool Exists() {
    bool ret = ixmelor_fusionPINVOKE.CCELFileData_Exists(swigCPtr);
    return ret;
  }

  /// <summary>
  /// ReadHeader, Read and ReadEx report success as a bool; on false the reason is available from
  /// GetError.
  /// </summary>
  public bool ReadHeader() {
    bool ret = ixmelor_fusionPINVOKE.CCELFileData_ReadHeader(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The flag is passed straight through; the parameterless overload below calls a different native
  /// function instead of supplying a value in C#.
  /// </summary>
  public bool Read(bool bIncludeMaskAndOutliers) {
    bool ret = ixmelor_fusionPINVOKE.CCELFileData_Read__SWIG_0(swigCPtr, bIncludeMaskAndOutliers);
    return ret;
  }

  public bool Read() {
    bool ret = ixmelor_fusionPINVOKE.CCELFileData_Read__SWIG_1(swigCPtr);
    return ret;
  }

  public bool IsXDACompatibleFile() {
    bool ret = ixmelor_fusionPINVOKE.CCELFileData_IsXDACompatibleFile(swigCPtr);
    return ret;
  }

  public bool IsTranscriptomeBcelFile() {
    bool ret = ixmelor_fusionPINVOKE.CCELFileData_IsTranscriptomeBcelFile(swigCPtr);
    return ret;
  }

  public bool IsCompactCelFile() {
    bool ret = ixmelor_fusionPINVOKE.CCELFileData_IsCompactCelFile(swigCPtr);
    return ret;
  }

  /// <summary>
  /// The three ReadEx overloads call separate native functions, so any default for the file name or
  /// nState lives on the native side.
  /// </summary>
  public bool ReadEx(string filename, int nState) {
    bool ret = ixmelor_fusionPINVOKE.CCELFileData_ReadEx__SWIG_0(swigCPtr, filename, nState);
    return ret;
  }

  public bool ReadEx(string filename) {
    bool ret = ixmelor_fusionPINVOKE.CCELFileData_ReadEx__SWIG_1(swigCPtr, filename);
    return ret;
  }

  public bool ReadEx() {
    bool ret = ixmelor_fusionPINVOKE.CCELFileData_ReadEx__SWIG_2(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Returns the state value the native object holds for its last read, as a plain int.
  /// </summary>
  public int GetReadState() {
    int ret = ixmelor_fusionPINVOKE.CCELFileData_GetReadState(swigCPtr);
    return ret;
  }

  public void Clear() {
    ixmelor_fusionPINVOKE.CCELFileData_Clear(swigCPtr);
  }

  /// <summary>
  /// GetFileFormat and SetFileFormat exchange the format as a plain int; the static constants below
  /// are read from the native side.
  /// </summary>
  public int GetFileFormat() {
    int ret = ixmelor_fusionPINVOKE.CCELFileData_GetFileFormat(swigCPtr);
    return ret;
  }

  public void SetFileFormat(int i) {
    ixmelor_fusionPINVOKE.CCELFileData_SetFileFormat(swigCPtr, i);
  }

  public void SetAlgorithmName(string str) {
    ixmelor_fusionPINVOKE.CCELFileData_SetAlgorithmName(swigCPtr, str);
  }

  public void AddAlgorithmParameter(string tag, string value) {
    ixmelor_fusionPINVOKE.CCELFileData_AddAlgorithmParameter(swigCPtr, tag, value);
  }

  /// <summary>
  /// Rows come before cols here, while the cell accessors take x before y.
  /// </summary>
  public void SetDimensions(int rows, int cols) {
    ixmelor_fusionPINVOKE.CCELFileData_SetDimensions(swigCPtr, rows, cols);
  }

  public void SetChipType(string str) {
    ixmelor_fusionPINVOKE.CCELFileData_SetChipType(swigCPtr, str);
  }

  public void SetMargin(int margin) {
    ixmelor_fusionPINVOKE.CCELFileData_SetMargin(swigCPtr, margin);
  }

  /// <summary>
  /// Setting grid corners is the only setter here that checks for a pending native exception
  /// afterward.
  /// </summary>
  public void SetGridCorners(GridCoordinatesType grid) {
    ixmelor_fusionPINVOKE.CCELFileData_SetGridCorners(swigCPtr, GridCoordinatesType.getCPtr(grid));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The entry wrapper's handle is passed down; a null entry becomes a zero pointer through
  /// getCPtr.
  /// </summary>
  public void SetCellEntry(int x, int y, CELFileEntryType pEntry) {
    ixmelor_fusionPINVOKE.CCELFileData_SetCellEntry__SWIG_0(swigCPtr, x, y, CELFileEntryType.getCPtr(pEntry));
  }

  public void SetCellEntry(int index, CELFileEntryType pEntry) {
    ixmelor_fusionPINVOKE.CCELFileData_SetCellEntry__SWIG_1(swigCPtr, index, CELFileEntryType.getCPtr(pEntry));
  }

  /// <summary>
  /// AllocateEntries and AllocateTranscriptomeEntries each call their own native function; which
  /// one to use depends on the entry type being written.
  /// </summary>
  public void AllocateEntries() {
    ixmelor_fusionPINVOKE.CCELFileData_AllocateEntries(swigCPtr);
  }

  public void SetTranscriptomeCellEntry(int x, int y, CELFileTranscriptomeEntryType pEntry) {
    ixmelor_fusionPINVOKE.CCELFileData_SetTranscriptomeCellEntry__SWIG_0(swigCPtr, x, y, CELFileTranscriptomeEntryType.getCPtr(pEntry));
  }

  public void SetTranscriptomeCellEntry(int index, CELFileTranscriptomeEntryType pEntry) {
    ixmelor_fusionPINVOKE.CCELFileData_SetTranscriptomeCellEntry__SWIG_1(swigCPtr, index, CELFileTranscriptomeEntryType.getCPtr(pEntry));
  }

  public void AllocateTranscriptomeEntries() {
    ixmelor_fusionPINVOKE.CCELFileData_AllocateTranscriptomeEntries(swigCPtr);
  }

  public void SetIntensity(int index, float intensity) {
    ixmelor_fusionPINVOKE.CCELFileData_SetIntensity__SWIG_0(swigCPtr, index, intensity);
  }

  public void SetIntensity(int x, int y, float intensity) {
    ixmelor_fusionPINVOKE.CCELFileData_SetIntensity__SWIG_1(swigCPtr, x, y, intensity);
  }

  public void SetStdv(int index, float stdev) {
    ixmelor_fusionPINVOKE.CCELFileData_SetStdv__SWIG_0(swigCPtr, index, stdev);
  }

  public void SetStdv(int x, int y, float stdev) {
    ixmelor_fusionPINVOKE.CCELFileData_SetStdv__SWIG_1(swigCPtr, x, y, stdev);
  }

  public void SetPixels(int index, short pixels) {
    ixmelor_fusionPINVOKE.CCELFileData_SetPixels__SWIG_0(swigCPtr, index, pixels);
  }

  public void SetPixels(int x, int y, short pixels) {
    ixmelor_fusionPINVOKE.CCELFileData_SetPixels__SWIG_1(swigCPtr, x, y, pixels);
  }

  /// <summary>
  /// Mask and outlier setters take a bool per cell, by index or by x,y, and pass it to the native
  /// object.
  /// </summary>
  public void SetMask(int index, bool mask) {
    ixmelor_fusionPINVOKE.CCELFileData_SetMask__SWIG_0(swigCPtr, index, mask);
  }

  public void SetMask(int x, int y, bool masked) {
    ixmelor_fusionPINVOKE.CCELFileData_SetMask__SWIG_1(swigCPtr, x, y, masked);
  }

  public void SetOutlier(int index, bool outlier) {
    ixmelor_fusionPINVOKE.CCELFileData_SetOutlier__SWIG_0(swigCPtr, index, outlier);
  }

  public void SetOutlier(int x, int y, bool outlier) {
    ixmelor_fusionPINVOKE.CCELFileData_SetOutlier__SWIG_1(swigCPtr, x, y, outlier);
  }

  /// <summary>
  /// Munmap and EnsureNotMmapped forward to native functions that take only the object handle and
  /// return nothing.
  /// </summary>
  public void Munmap() {
    ixmelor_fusionPINVOKE.CCELFileData_Munmap(swigCPtr);
  }

  public void EnsureNotMmapped() {
    ixmelor_fusionPINVOKE.CCELFileData_EnsureNotMmapped(swigCPtr);
  }

  /// <summary>
  /// Each value is fetched from the native library once, during type initialization. If that native
  /// call fails, the first use of the class raises a TypeInitializationException.
  /// </summary>
  public readonly static int TEXT_CEL = ixmelor_fusionPINVOKE.get_CCELFileData_TEXT_CEL();
  public readonly static int XDA_BCEL = ixmelor_fusionPINVOKE.get_CCELFileData_XDA_BCEL();
  public readonly static int TRANSCRIPTOME_BCEL = ixmelor_fusionPINVOKE.get_CCELFileData_TRANSCRIPTOME_BCEL();
  public readonly static int COMPACT_BCEL = ixmelor_fusionPINVOKE.get_CCELFileData_COMPACT_BCEL();
  /// <summary>
  /// CEL_ALL, CEL_DATA, CEL_OUTLIER and CEL_MASK are fetched the same way as the format values
  /// above.
  /// </summary>
  public readonly static int CEL_ALL = ixmelor_fusionPINVOKE.get_CCELFileData_CEL_ALL();
  public readonly static int CEL_DATA = ixmelor_fusionPINVOKE.get_CCELFileData_CEL_DATA();
  public readonly static int CEL_OUTLIER = ixmelor_fusionPINVOKE.get_CCELFileData_CEL_OUTLIER();
  public readonly static int CEL_MASK = ixmelor_fusionPINVOKE.get_CCELFileData_CEL_MASK();

}

}
