/*
 * Wraps a native reader that takes an input stream and a data-set header and reads typed values
 * one at a time. The name getter returns a new wrapper on each call, and the header getter returns
 * a wrapper built with false. Each Read overload writes into the native value behind the wrapper
 * passed in, then rethrows any pending native exception.
 */
namespace com.dalrizo.fusion {
using System;
using System.Runtime.InteropServices;

public partial class DataSetReader : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// A null reader maps to a handle holding IntPtr.Zero rather than throwing, so native code gets a
  /// null pointer.
  /// </summary>
  internal static HandleRef getCPtr(DataSetReader obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DataSetReader() {
    Dispose();
  }

  /// <summary>
  /// Both arguments are converted with their own getCPtr, so null becomes a null native pointer,
  /// and a failure during native construction is rethrown right after it.
  /// </summary>
  public DataSetReader(SWIGTYPE_p_std__ifstream s, DataSetHeader d) : this(ixmelor_fusionPINVOKE.new_DataSetReader(SWIGTYPE_p_std__ifstream.getCPtr(s), DataSetHeader.getCPtr(d)), true) {
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public SWIGTYPE_p_std__wstring GetDataSetName() {
    SWIGTYPE_p_std__wstring ret = new SWIGTYPE_p_std__wstring(ixmelor_fusionPINVOKE.DataSetReader_GetDataSetName(swigCPtr), true);
    return ret;
  }

  public DataSetHeader GetDataSetHeader() {
    DataSetHeader ret = new DataSetHeader(ixmelor_fusionPINVOKE.DataSetReader_GetDataSetHeader(swigCPtr), false);
    return ret;
  }

  /// <summary>
  /// Read takes no position; the overload is picked by the wrapper type of its argument, and each
  /// type goes to its own native entry point, __SWIG_0 through __SWIG_8, so choosing the wrapper
  /// type chooses what is read.
  /// </summary>
  public void Read(SWIGTYPE_p_char value) {
    ixmelor_fusionPINVOKE.DataSetReader_Read__SWIG_0(swigCPtr, SWIGTYPE_p_char.getCPtr(value));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Read(SWIGTYPE_p_unsigned_char value) {
    ixmelor_fusionPINVOKE.DataSetReader_Read__SWIG_1(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(value));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Read(SWIGTYPE_p_short value) {
    ixmelor_fusionPINVOKE.DataSetReader_Read__SWIG_2(swigCPtr, SWIGTYPE_p_short.getCPtr(value));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Read(SWIGTYPE_p_unsigned_short value) {
    ixmelor_fusionPINVOKE.DataSetReader_Read__SWIG_3(swigCPtr, SWIGTYPE_p_unsigned_short.getCPtr(value));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Read(SWIGTYPE_p_int value) {
    ixmelor_fusionPINVOKE.DataSetReader_Read__SWIG_4(swigCPtr, SWIGTYPE_p_int.getCPtr(value));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Read(SWIGTYPE_p_unsigned_int value) {
    ixmelor_fusionPINVOKE.DataSetReader_Read__SWIG_5(swigCPtr, SWIGTYPE_p_unsigned_int.getCPtr(value));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Read(SWIGTYPE_p_float value) {
    ixmelor_fusionPINVOKE.DataSetReader_Read__SWIG_6(swigCPtr, SWIGTYPE_p_float.getCPtr(value));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// String reads fill the native std::string or std::wstring behind the wrapper, not a managed
  /// string.
  /// </summary>
  public void Read(SWIGTYPE_p_std__string value) {
    ixmelor_fusionPINVOKE.DataSetReader_Read__SWIG_7(swigCPtr, SWIGTYPE_p_std__string.getCPtr(value));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Read(SWIGTYPE_p_std__wstring value) {
    ixmelor_fusionPINVOKE.DataSetReader_Read__SWIG_8(swigCPtr, SWIGTYPE_p_std__wstring.getCPtr(value));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
