/*
 * Wraps a native reader for a data group. The constructor pairs a native input stream with a group
 * header, and the reader then reports its data-set count and name and hands out DataSetReader
 * wrappers picked by index or by name. Each call forwards the stored handle to
 * ixmelor_fusionPINVOKE, and calls that can raise a native error check SWIGPendingException
 * afterwards and rethrow it in C#.
 */
namespace com.dalrizo.fusion {
using System;
using System.Runtime.InteropServices;

public partial class DataGroupReader : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// A null wrapper maps to a handle holding IntPtr.Zero, so the native side receives a null
  /// pointer and nothing fails in C#.
  /// </summary>
  internal static HandleRef getCPtr(DataGroupReader obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DataGroupReader() {
    Dispose();
  }

  public DataGroupReader(SWIGTYPE_p_std__ifstream o, DataGroupHeader hdr) : this(ixmelor_fusionPINVOKE.new_DataGroupReader(SWIGTYPE_p_std__ifstream.getCPtr(o), DataGroupHeader.getCPtr(hdr)), true) {
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public int GetDataSetCnt() {
    int ret = ixmelor_fusionPINVOKE.DataGroupReader_GetDataSetCnt(swigCPtr);
    return ret;
  }

  public SWIGTYPE_p_std__wstring GetDataGroupName() {
    SWIGTYPE_p_std__wstring ret = new SWIGTYPE_p_std__wstring(ixmelor_fusionPINVOKE.DataGroupReader_GetDataGroupName(swigCPtr), true);
    return ret;
  }

  public DataSetReader GetDataSetReader(int index) {
    DataSetReader ret = new DataSetReader(ixmelor_fusionPINVOKE.DataGroupReader_GetDataSetReader__SWIG_0(swigCPtr, index), true);
    return ret;
  }

  public DataSetReader GetDataSetReader(SWIGTYPE_p_std__wstring name) {
    DataSetReader ret = new DataSetReader(ixmelor_fusionPINVOKE.DataGroupReader_GetDataSetReader__SWIG_1(swigCPtr, SWIGTYPE_p_std__wstring.getCPtr(name)), true);
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
