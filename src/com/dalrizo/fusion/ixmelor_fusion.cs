/*
 * Wraps native date, array-data, file-header, file-utility, exception and point types for managed
 * code. Each wrapper holds a HandleRef to a native object and forwards every method and property
 * to a matching static entry point on ixmelor_fusionPINVOKE. A wrapper is built either by a
 * parameterless constructor that asks the native side for a new object, passing true, or around a
 * pointer returned by another native call, passing true or false as each call site shows.
 * Arguments cross as HandleRef values from each class's getCPtr, and many calls afterwards check
 * SWIGPendingException so a failure recorded natively surfaces as a managed exception.
 */
using System;
using System.Runtime.InteropServices;

namespace com.dalrizo.fusion {
public partial class DateTime : IDisposable {
  /// <summary>
  /// Handle to the native object, passed to every native call on this instance; wrapping it in
  /// HandleRef keeps this wrapper reachable until the call returns.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  
  /// <summary>
  /// A null wrapper becomes a HandleRef with no owner and IntPtr.Zero, so the native side receives
  /// a zero pointer rather than the managed call failing here.
  /// </summary>
  internal static HandleRef getCPtr(DateTime obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer routes into Dispose, so the same cleanup path runs whether or not the caller
  /// disposed the wrapper; disposing explicitly avoids waiting for the collector.
  /// </summary>
  ~DateTime() {
    Dispose();
  }

  /// <summary>
  /// Asks the native side for a fresh object and passes true, the value used wherever the wrapper
  /// itself created the object.
  /// </summary>
  public DateTime() : this(ixmelor_fusionPINVOKE.new_DateTime(), true) {
    
  }

  /// <summary>
  /// Each call wraps a new native string with true, so two calls give two separate wrapper objects,
  /// not a shared one.
  /// </summary>
  public SWIGTYPE_p_std__wstring Date() {
    SWIGTYPE_p_std__wstring ret = new SWIGTYPE_p_std__wstring(ixmelor_fusionPINVOKE.DateTime_Date__SWIG_0(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// The pending-exception check runs after the native setter returns, so a rejected value throws
  /// here instead of failing silently.
  /// </summary>
  public void Date(SWIGTYPE_p_std__wstring value) {
    ixmelor_fusionPINVOKE.DateTime_Date__SWIG_1(swigCPtr, SWIGTYPE_p_std__wstring.getCPtr(value));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public SWIGTYPE_p_std__wstring Time() {
    SWIGTYPE_p_std__wstring ret = new SWIGTYPE_p_std__wstring(ixmelor_fusionPINVOKE.DateTime_Time__SWIG_0(swigCPtr), true);
    return ret;
  }

  public void Time(SWIGTYPE_p_std__wstring value) {
    ixmelor_fusionPINVOKE.DateTime_Time__SWIG_1(swigCPtr, SWIGTYPE_p_std__wstring.getCPtr(value));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Unlike the setters, no pending-exception check follows this call.
  /// </summary>
  public void Clear() {
    ixmelor_fusionPINVOKE.DateTime_Clear(swigCPtr);
  }

  /// <summary>
  /// Static factory: the returned wrapper is built with true around a native object made by the
  /// call.
  /// </summary>
  public static DateTime GetCurrentDateTime() {
    DateTime ret = new DateTime(ixmelor_fusionPINVOKE.DateTime_GetCurrentDateTime(), true);
    return ret;
  }

  public bool IsUTC() {
    bool ret = ixmelor_fusionPINVOKE.DateTime_IsUTC(swigCPtr);
    return ret;
  }

  /// <summary>
  /// This declares a new ToString returning a wrapped native string instead of overriding
  /// Object.ToString, so string interpolation or a call through an object reference runs
  /// Object.ToString, not this method.
  /// </summary>
  public SWIGTYPE_p_std__wstring ToString() {
    SWIGTYPE_p_std__wstring ret = new SWIGTYPE_p_std__wstring(ixmelor_fusionPINVOKE.DateTime_ToString(swigCPtr), true);
    return ret;
  }

  /// <summary>
  /// The wrapper is built before the pending check; if parsing recorded an exception, it is thrown
  /// and the just-built wrapper is left for the finalizer.
  /// </summary>
  public static DateTime Parse(SWIGTYPE_p_std__wstring value) {
    DateTime ret = new DateTime(ixmelor_fusionPINVOKE.DateTime_Parse(SWIGTYPE_p_std__wstring.getCPtr(value)), true);
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}
public partial class DttArrayData : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  
  /// <summary>
  /// Same null-to-zero-pointer mapping as the other getCPtr methods.
  /// </summary>
  internal static HandleRef getCPtr(DttArrayData obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DttArrayData() {
    Dispose();
  }

  public DttArrayData() : this(ixmelor_fusionPINVOKE.new_DttArrayData(), true) {
    
  }

  public string GetArrayType() {
    string ret = ixmelor_fusionPINVOKE.DttArrayData_GetArrayType(swigCPtr);
    return ret;
  }

  public void SetArrayType(string aType) {
    ixmelor_fusionPINVOKE.DttArrayData_SetArrayType(swigCPtr, aType);
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public string GetExperimentName() {
    string ret = ixmelor_fusionPINVOKE.DttArrayData_GetExperimentName(swigCPtr);
    return ret;
  }

  public void SetExperimentName(string name) {
    ixmelor_fusionPINVOKE.DttArrayData_SetExperimentName(swigCPtr, name);
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Wrapped with false: the list is reached through this DttArrayData, so keep this object alive
  /// and undisposed while the returned list is used.
  /// </summary>
  public SWIGTYPE_p_std__listTzensaro_dttarray___AttributeNameValueType_t Attributes() {
    SWIGTYPE_p_std__listTzensaro_dttarray___AttributeNameValueType_t ret = new SWIGTYPE_p_std__listTzensaro_dttarray___AttributeNameValueType_t(ixmelor_fusionPINVOKE.DttArrayData_Attributes(swigCPtr), false);
    return ret;
  }

  public void Clear() {
    ixmelor_fusionPINVOKE.DttArrayData_Clear(swigCPtr);
  }

}
public partial class DttArrayFileReader : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  
  internal static HandleRef getCPtr(DttArrayFileReader obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DttArrayFileReader() {
    Dispose();
  }

  public DttArrayFileReader() : this(ixmelor_fusionPINVOKE.new_DttArrayFileReader(), true) {
    
  }

  public string GetFileName() {
    string ret = ixmelor_fusionPINVOKE.DttArrayFileReader_GetFileName(swigCPtr);
    return ret;
  }

  /// <summary>
  /// No pending-exception check follows, so a native failure while storing the name is not reported
  /// here.
  /// </summary>
  public void SetFileName(string file) {
    ixmelor_fusionPINVOKE.DttArrayFileReader_SetFileName(swigCPtr, file);
  }

  /// <summary>
  /// Fills the supplied arrayData through its handle; the result arrives both as the returned bool
  /// and, for recorded native failures, as a thrown exception.
  /// </summary>
  public bool Read(DttArrayData arrayData) {
    bool ret = ixmelor_fusionPINVOKE.DttArrayFileReader_Read(swigCPtr, DttArrayData.getCPtr(arrayData));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool Exists() {
    bool ret = ixmelor_fusionPINVOKE.DttArrayFileReader_Exists(swigCPtr);
    return ret;
  }

}
public partial class FileHeader : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  
  internal static HandleRef getCPtr(FileHeader obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~FileHeader() {
    Dispose();
  }

  public FileHeader() : this(ixmelor_fusionPINVOKE.new_FileHeader(), true) {
    
  }

  public void Clear() {
    ixmelor_fusionPINVOKE.FileHeader_Clear(swigCPtr);
  }

  /// <summary>
  /// Throws after the native call if it recorded an exception.
  /// </summary>
  public void SetFilename(string p) {
    ixmelor_fusionPINVOKE.FileHeader_SetFilename(swigCPtr, p);
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public string GetFilename() {
    string ret = ixmelor_fusionPINVOKE.FileHeader_GetFilename(swigCPtr);
    return ret;
  }

  public byte GetMagicNumber() {
    byte ret = ixmelor_fusionPINVOKE.FileHeader_GetMagicNumber(swigCPtr);
    return ret;
  }

  public byte GetVersion() {
    byte ret = ixmelor_fusionPINVOKE.FileHeader_GetVersion(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Returns int, whereas FileHeaderReader.GetDataGroupCnt returns uint.
  /// </summary>
  public int GetDataGroupCnt() {
    int ret = ixmelor_fusionPINVOKE.FileHeader_GetDataGroupCnt(swigCPtr);
    return ret;
  }

  public void AddDataGroupHdr(DataGroupHeader p) {
    ixmelor_fusionPINVOKE.FileHeader_AddDataGroupHdr(swigCPtr, DataGroupHeader.getCPtr(p));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The index goes to the native side with no managed range check, and the result is always a
  /// non-null wrapper built with false, so it refers into this header.
  /// </summary>
  public DataGroupHeader GetDataGroup(int index) {
    DataGroupHeader ret = new DataGroupHeader(ixmelor_fusionPINVOKE.FileHeader_GetDataGroup(swigCPtr, index), false);
    return ret;
  }

  /// <summary>
  /// Same wrapping as GetDataGroup, including no managed range check and the false argument,
  /// through the native const accessor.
  /// </summary>
  public DataGroupHeader GetDataGroupConst(int index) {
    DataGroupHeader ret = new DataGroupHeader(ixmelor_fusionPINVOKE.FileHeader_GetDataGroupConst(swigCPtr, index), false);
    return ret;
  }

  /// <summary>
  /// Only the two iterator handles are passed; nothing comes back as a return value, so any result
  /// must be read from the iterator objects.
  /// </summary>
  public void GetDataGroupIts(SWIGTYPE_p_std__vectorTzensaro_calvin_io__DataGroupHeader_t__iterator begin, SWIGTYPE_p_std__vectorTzensaro_calvin_io__DataGroupHeader_t__iterator end) {
    ixmelor_fusionPINVOKE.FileHeader_GetDataGroupIts(swigCPtr, SWIGTYPE_p_std__vectorTzensaro_calvin_io__DataGroupHeader_t__iterator.getCPtr(begin), SWIGTYPE_p_std__vectorTzensaro_calvin_io__DataGroupHeader_t__iterator.getCPtr(end));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetGenericDataHdr(GenericDataHeader p) {
    ixmelor_fusionPINVOKE.FileHeader_SetGenericDataHdr(swigCPtr, GenericDataHeader.getCPtr(p));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A zero pointer maps to null, so callers must null-check before use; a non-null result is
  /// wrapped with false and belongs to this header.
  /// </summary>
  public GenericDataHeader GetGenericDataHdr() {
    IntPtr cPtr = ixmelor_fusionPINVOKE.FileHeader_GetGenericDataHdr(swigCPtr);
    GenericDataHeader ret = (cPtr == IntPtr.Zero) ? null : new GenericDataHeader(cPtr, false);
    return ret;
  }

  /// <summary>
  /// A miss yields null; the wrapper is built before the pending check, so a recorded native
  /// exception still wins over the returned value.
  /// </summary>
  public DataGroupHeader FindDataGroupHeader(SWIGTYPE_p_std__wstring name) {
    IntPtr cPtr = ixmelor_fusionPINVOKE.FileHeader_FindDataGroupHeader(swigCPtr, SWIGTYPE_p_std__wstring.getCPtr(name));
    DataGroupHeader ret = (cPtr == IntPtr.Zero) ? null : new DataGroupHeader(cPtr, false);
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int GetNumDataGroups() {
    int ret = ixmelor_fusionPINVOKE.FileHeader_GetNumDataGroups(swigCPtr);
    return ret;
  }

  /// <summary>
  /// No pending-exception check follows this setter.
  /// </summary>
  public void SetNumDataGroups(int value) {
    ixmelor_fusionPINVOKE.FileHeader_SetNumDataGroups(swigCPtr, value);
  }

  public uint GetFirstDataGroupFilePos() {
    uint ret = ixmelor_fusionPINVOKE.FileHeader_GetFirstDataGroupFilePos(swigCPtr);
    return ret;
  }

  /// <summary>
  /// Takes uint, matching the getter; no managed validation of the position.
  /// </summary>
  public void SetFirstDataGroupFilePos(uint value) {
    ixmelor_fusionPINVOKE.FileHeader_SetFirstDataGroupFilePos(swigCPtr, value);
  }

}
public partial class FileHeaderReader : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  
  internal static HandleRef getCPtr(FileHeaderReader obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~FileHeaderReader() {
    Dispose();
  }

  /// <summary>
  /// Both handles go to the native constructor first; the pending check runs only after the base
  /// constructor call, so a failure throws before this wrapper is used.
  /// </summary>
  public FileHeaderReader(SWIGTYPE_p_std__ifstream fs, FileHeader fh) : this(ixmelor_fusionPINVOKE.new_FileHeaderReader(SWIGTYPE_p_std__ifstream.getCPtr(fs), FileHeader.getCPtr(fh)), true) {
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// No pending-exception check follows the native read.
  /// </summary>
  public void Read() {
    ixmelor_fusionPINVOKE.FileHeaderReader_Read(swigCPtr);
  }

  /// <summary>
  /// Returns uint, unlike FileHeader.GetDataGroupCnt, so mixing the two needs an explicit
  /// conversion.
  /// </summary>
  public uint GetDataGroupCnt() {
    uint ret = ixmelor_fusionPINVOKE.FileHeaderReader_GetDataGroupCnt(swigCPtr);
    return ret;
  }

  public uint GetFirstDataGroupFilePos() {
    uint ret = ixmelor_fusionPINVOKE.FileHeaderReader_GetFirstDataGroupFilePos(swigCPtr);
    return ret;
  }

}
public partial class FileNotFoundException : CalvinException {
  /// <summary>
  /// This field is separate from any handle field on CalvinException; this class's getCPtr reads
  /// this one.
  /// </summary>
  private HandleRef swigCPtr;
  
  /// <summary>
  /// Declared new, so a call through the FileNotFoundException type gets this class's handle, while
  /// a call through CalvinException uses the base method.
  /// </summary>
  internal new static HandleRef getCPtr(FileNotFoundException obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~FileNotFoundException() {
    Dispose();
  }

  public FileNotFoundException() : this(ixmelor_fusionPINVOKE.new_FileNotFoundException(), true) {
    
  }

}
public partial class FileNotOpenException : CalvinException {
  /// <summary>
  /// Separate handle field, read by this class's getCPtr rather than the base one.
  /// </summary>
  private HandleRef swigCPtr;
  
  /// <summary>
  /// Hides the base getCPtr in the same way, so which handle is returned depends on the static type
  /// used at the call site.
  /// </summary>
  internal new static HandleRef getCPtr(FileNotOpenException obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~FileNotOpenException() {
    Dispose();
  }

  public FileNotOpenException() : this(ixmelor_fusionPINVOKE.new_FileNotOpenException(), true) {
    
  }

}
public partial class FileUtils : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  
  internal static HandleRef getCPtr(FileUtils obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~FileUtils() {
    Dispose();
  }

  /// <summary>
  /// The static helpers below need no FileUtils instance; each passes the path string straight to
  /// the native side.
  /// </summary>
  public static bool Exists(string fileName) {
    bool ret = ixmelor_fusionPINVOKE.FileUtils_Exists(fileName);
    return ret;
  }

  public static bool LockFile(string fileName) {
    bool ret = ixmelor_fusionPINVOKE.FileUtils_LockFile(fileName);
    return ret;
  }

  public static bool UnlockFile(string fileName) {
    bool ret = ixmelor_fusionPINVOKE.FileUtils_UnlockFile(fileName);
    return ret;
  }

  /// <summary>
  /// The returned list is wrapped with true around the native object the call produced.
  /// </summary>
  public static SWIGTYPE_p_std__listTstd__string_t ListFiles(string pathName, string ext) {
    SWIGTYPE_p_std__listTstd__string_t ret = new SWIGTYPE_p_std__listTstd__string_t(ixmelor_fusionPINVOKE.FileUtils_ListFiles(pathName, ext), true);
    return ret;
  }

  public FileUtils() : this(ixmelor_fusionPINVOKE.new_FileUtils(), true) {
    
  }

}
public partial class FloatColumnType : ColumnType {
  /// <summary>
  /// Separate handle field; the new getCPtr below returns it instead of the ColumnType one.
  /// </summary>
  private HandleRef swigCPtr;
  
  internal new static HandleRef getCPtr(FloatColumnType obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~FloatColumnType() {
    Dispose();
  }

  public FloatColumnType() : this(ixmelor_fusionPINVOKE.new_FloatColumnType(), true) {
    
  }

}
public partial class ForceCallType : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  
  internal static HandleRef getCPtr(ForceCallType obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ForceCallType() {
    Dispose();
  }

  /// <summary>
  /// Every get and set crosses to native memory; nothing is cached in managed code, so reading a
  /// property twice makes two native calls.
  /// </summary>
  public int position {
    set {
      ixmelor_fusionPINVOKE.set_ForceCallType_position(swigCPtr, value);
    } 
    get {
      int ret = ixmelor_fusionPINVOKE.get_ForceCallType_position(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Read and written in native memory on each access, like position.
  /// </summary>
  public char call {
    set {
      ixmelor_fusionPINVOKE.set_ForceCallType_call(swigCPtr, value);
    } 
    get {
      char ret = ixmelor_fusionPINVOKE.get_ForceCallType_call(swigCPtr);
      return ret;
    } 
  }

  public byte reason {
    set {
      ixmelor_fusionPINVOKE.set_ForceCallType_reason(swigCPtr, value);
    } 
    get {
      byte ret = ixmelor_fusionPINVOKE.get_ForceCallType_reason(swigCPtr);
      return ret;
    } 
  }

  public ForceCallType() : this(ixmelor_fusionPINVOKE.new_ForceCallType(), true) {
    
  }

}
public partial class FormatException : CalvinException {
  private HandleRef swigCPtr;
  
  internal new static HandleRef getCPtr(FormatException obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~FormatException() {
    Dispose();
  }

  public FormatException() : this(ixmelor_fusionPINVOKE.new_FormatException(), true) {
    
  }

}
public partial class FPoint : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;
  
  internal static HandleRef getCPtr(FPoint obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~FPoint() {
    Dispose();
  }

  /// <summary>
  /// Coordinates live in native memory; each access is a separate native call with no managed copy.
  /// </summary>
  public float x {
    set {
      ixmelor_fusionPINVOKE.set_FPoint_x(swigCPtr, value);
    } 
    get {
      float ret = ixmelor_fusionPINVOKE.get_FPoint_x(swigCPtr);
      return ret;
    } 
  }

  public float y {
    set {
      ixmelor_fusionPINVOKE.set_FPoint_y(swigCPtr, value);
    } 
    get {
      float ret = ixmelor_fusionPINVOKE.get_FPoint_y(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Both handles go to the native comparison; a null argument arrives as a zero pointer, and a
  /// recorded native exception is thrown before the result returns.
  /// </summary>
  public bool FPoint_equals(FPoint lhs) {
    bool ret = ixmelor_fusionPINVOKE.FPoint_FPoint_equals(swigCPtr, FPoint.getCPtr(lhs));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same handle passing and pending check as FPoint_equals, through a separate native entry point.
  /// </summary>
  public bool FPoint_not_equals(FPoint lhs) {
    bool ret = ixmelor_fusionPINVOKE.FPoint_FPoint_not_equals(swigCPtr, FPoint.getCPtr(lhs));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public FPoint() : this(ixmelor_fusionPINVOKE.new_FPoint(), true) {
    
  }

}
}
