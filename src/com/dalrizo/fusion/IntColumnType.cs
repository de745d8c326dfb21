/*
 * Wraps a native int column type: the constructor creates the native object, getCPtr maps a null
 * wrapper to a zero pointer, and the finalizer calls Dispose.
 */
namespace com.dalrizo.fusion {
using System;
using System.Runtime.InteropServices;

public partial class IntColumnType : ColumnType {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(IntColumnType obj) {
    if (obj != null) return obj.swigCPtr;
    return new HandleRef(null, IntPtr.Zero);
  }

  ~IntColumnType() {
    Dispose();
  }

  public IntColumnType() : this(affx_fusionPINVOKE.new_IntColumnType(), true) {
  }
}

}
