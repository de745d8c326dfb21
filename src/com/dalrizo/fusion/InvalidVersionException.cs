/*
 * Wraps a native exception object made by the parameterless constructor; getCPtr gives native
 * calls its handle, or a zero pointer for null.
 */
namespace com.dalrizo.fusion {
using System;
using System.Runtime.InteropServices;

public partial class InvalidVersionException : CalvinException {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(InvalidVersionException obj) {
    if (obj != null) return obj.swigCPtr;
    return new HandleRef(null, IntPtr.Zero);
  }

  ~InvalidVersionException() {
    Dispose();
  }

  public InvalidVersionException() : this(affx_fusionPINVOKE.new_InvalidVersionException(), true) {
  }
}

}
