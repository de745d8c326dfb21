/*
 * Wraps a native exception type derived from CalvinException. Constructing one allocates an owned
 * native instance, which the finalizer releases through Dispose.
 */
namespace com.dalrizo.fusion {

using System;
using System.Runtime.InteropServices;

public partial class DataGroupNotFoundException : CalvinException {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(DataGroupNotFoundException obj) {
    if (obj != null)
      return obj.swigCPtr;
    else
      return new HandleRef(null, IntPtr.Zero);
  }

  ~DataGroupNotFoundException() {
    Dispose();
  }

  public DataGroupNotFoundException() : this(ixmelor_fusionPINVOKE.new_DataGroupNotFoundException(), true) {
  }

}

}
