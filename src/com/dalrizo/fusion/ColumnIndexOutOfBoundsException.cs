/*
 * Managed wrapper for a native exception type derived from CalvinException. Its parameterless
 * constructor creates and owns a new native instance, and the finalizer releases that instance
 * through Dispose.
 */
namespace com.dalrizo.fusion {

using System;
using System.Runtime.InteropServices;

public partial class ColumnIndexOutOfBoundsException : CalvinException {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(ColumnIndexOutOfBoundsException obj) {
    if (obj != null)
      return obj.swigCPtr;
    else
      return new HandleRef(null, IntPtr.Zero);
  }

  ~ColumnIndexOutOfBoundsException() {
    Dispose();
  }

  public ColumnIndexOutOfBoundsException() : this(ixmelor_fusionPINVOKE.new_ColumnIndexOutOfBoundsException(), true) {
  }

}

}
