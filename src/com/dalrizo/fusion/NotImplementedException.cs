/*
 * Wraps a native exception object built by the parameterless constructor; getCPtr passes its
 * handle to native calls, or a zero pointer for null.
 */
namespace com.dalrizo.fusion {
using System;
using System.Runtime.InteropServices;

public partial class NotImplementedException : CalvinException {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(NotImplementedException obj) {
    if (obj != null) return obj.swigCPtr;
    return new HandleRef(null, IntPtr.Zero);
  }

  ~NotImplementedException() {
    Dispose();
  }

  public NotImplementedException() : this(affx_fusionPINVOKE.new_NotImplementedException(), true) {
  }
}

}
