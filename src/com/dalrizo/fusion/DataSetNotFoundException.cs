/*
 * Wraps a native data-set-not-found error as a CalvinException. The parameterless constructor
 * creates the native object, and the finalizer hands cleanup to Dispose.
 */
namespace com.dalrizo.fusion {
using System;
using System.Runtime.InteropServices;

public partial class DataSetNotFoundException : CalvinException {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(DataSetNotFoundException obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~DataSetNotFoundException() {
    Dispose();
  }

  public DataSetNotFoundException() : this(ixmelor_fusionPINVOKE.new_DataSetNotFoundException(), true) {
  }

}

}
