/*
 * Reads data group headers from a native std::ifstream wrapper into FileHeader or DataGroupHeader
 * objects that the caller supplies. Results are written into those arguments, not returned as new
 * wrappers. The two ReadAll methods take a data group count and fill a FileHeader, while the
 * single-group methods fill one DataGroupHeader and return a uint. Every method checks for a
 * pending native exception, so native failures surface as managed exceptions.
 */
namespace com.dalrizo.fusion {

using System;
using System.Runtime.InteropServices;

public partial class DataGroupHeaderReader : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal static HandleRef getCPtr(DataGroupHeaderReader obj) {
    if (obj != null)
      return obj.swigCPtr;
    else
      return new HandleRef(null, IntPtr.Zero);
  }

  ~DataGroupHeaderReader() {
    Dispose();
  }

  public DataGroupHeaderReader() : this(ixmelor_fusionPINVOKE.new_DataGroupHeaderReader(), true) {
  }

  /// <summary>
  /// The native stream is shared with the caller, so reading moves its position and later reads
  /// continue from there. The order of calls therefore matters.
  /// </summary>
  public void ReadAllMinimumInfo(SWIGTYPE_p_std__ifstream fs, FileHeader fh, uint dataGroupCnt) {
    ixmelor_fusionPINVOKE.DataGroupHeaderReader_ReadAllMinimumInfo(swigCPtr, SWIGTYPE_p_std__ifstream.getCPtr(fs), FileHeader.getCPtr(fh), dataGroupCnt);
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  public void ReadAll(SWIGTYPE_p_std__ifstream fileStream, FileHeader fh, uint dataGroupCnt) {
    ixmelor_fusionPINVOKE.DataGroupHeaderReader_ReadAll(swigCPtr, SWIGTYPE_p_std__ifstream.getCPtr(fileStream), FileHeader.getCPtr(fh), dataGroupCnt);
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The returned uint is passed back unchanged from native code, and this wrapper does not
  /// interpret it.
  /// </summary>
  public uint ReadMinimumInfo(SWIGTYPE_p_std__ifstream fileStream, DataGroupHeader dch) {
    uint ret = ixmelor_fusionPINVOKE.DataGroupHeaderReader_ReadMinimumInfo(swigCPtr, SWIGTYPE_p_std__ifstream.getCPtr(fileStream), DataGroupHeader.getCPtr(dch));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public uint Read(SWIGTYPE_p_std__ifstream fileStream, DataGroupHeader dch) {
    uint ret = ixmelor_fusionPINVOKE.DataGroupHeaderReader_Read(swigCPtr, SWIGTYPE_p_std__ifstream.getCPtr(fileStream), DataGroupHeader.getCPtr(dch));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// ReadHeader, Read and ReadMinimumInfo share one signature and one pending-exception pattern,
  /// and differ only in the native routine they call.
  /// </summary>
  public uint ReadHeader(SWIGTYPE_p_std__ifstream fileStream, DataGroupHeader dch) {
    uint ret = ixmelor_fusionPINVOKE.DataGroupHeaderReader_ReadHeader(swigCPtr, SWIGTYPE_p_std__ifstream.getCPtr(fileStream), DataGroupHeader.getCPtr(dch));
    if (ixmelor_fusionPINVOKE.SWIGPendingException.Pending) throw ixmelor_fusionPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
