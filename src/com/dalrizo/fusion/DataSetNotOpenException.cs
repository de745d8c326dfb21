/*
 * Wraps a native data-set-not-open error as a CalvinException. The parameterless constructor
 * creates the native object, and the finalizer hands cleanup to Dispose.
 */
namespace com.dalrizo.fusion {
using System;
using System.Runtime.InteropServices;

public partial class DataSetNotOpenException : CalvinException {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(DataSetNotOpenException obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DataSetNotOpenException() {
    Dispose();
  }

  public DataSetNotOpenException() : this(ixmelor_fusionPINVOKE.new_DataSetNotOpenException(), true) {
  }

}

}
