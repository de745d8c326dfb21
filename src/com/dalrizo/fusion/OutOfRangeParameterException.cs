/*
 * Wraps a native exception object built from two wstring handles, lower_ and upper_; the
 * constructor rethrows any exception the native constructor left pending, and getCPtr maps a null
 * wrapper to a zero pointer.
 */
namespace com.dalrizo.fusion {
using System;
using System.Runtime.InteropServices;

public partial class OutOfRangeParameterException : CalvinException {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(OutOfRangeParameterException obj) {
    if (obj != null) return obj.swigCPtr;
    return new HandleRef(null, IntPtr.Zero);
  }

  ~OutOfRangeParameterException() {
    Dispose();
  }

  public OutOfRangeParameterException(SWIGTYPE_p_std__wstring lower_, SWIGTYPE_p_std__wstring upper_) : this(affx_fusionPINVOKE.new_OutOfRangeParameterException(SWIGTYPE_p_std__wstring.getCPtr(lower_), SWIGTYPE_p_std__wstring.getCPtr(upper_)), true) {
    if (affx_fusionPINVOKE.SWIGPendingException.Pending) throw affx_fusionPINVOKE.SWIGPendingException.Retrieve();
  }
}

}
