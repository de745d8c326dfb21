/*
 * Wraps a native exception object created by the parameterless constructor; getCPtr hands its
 * handle to native calls, mapping a null wrapper to a zero pointer.
 */
namespace com.dalrizo.fusion {
using System;
using System.Runtime.InteropServices;

public partial class InvalidFileTypeException : CalvinException {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(InvalidFileTypeException obj) {
    if (obj != null) return obj.swigCPtr;
    return new HandleRef(null, IntPtr.Zero);
  }

  ~InvalidFileTypeException() {
    Dispose();
  }

  public InvalidFileTypeException() : this(affx_fusionPINVOKE.new_InvalidFileTypeException(), true) {
  }
}

}
