/*
 * Wraps a native exception object created by the parameterless constructor; getCPtr supplies its
 * handle to native calls, mapping null to a zero pointer.
 */
namespace com.dalrizo.fusion {
using System;
using System.Runtime.InteropServices;

public partial class ParameterMismatchException : CalvinException {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(ParameterMismatchException obj) {
    if (obj != null) return obj.swigCPtr;
    return new HandleRef(null, IntPtr.Zero);
  }

  ~ParameterMismatchException() {
    Dispose();
  }

  public ParameterMismatchException() : this(affx_fusionPINVOKE.new_ParameterMismatchException(), true) {
  }
}

}
