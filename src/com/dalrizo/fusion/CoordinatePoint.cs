/*
 * Wraps a native point whose x and y live in native memory. The properties read and write those
 * fields through ixmelor_fusionPINVOKE, and nothing is cached in the wrapper.
 */
namespace com.dalrizo.fusion {

using System;
using System.Runtime.InteropServices;

public partial class CoordinatePoint : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal static HandleRef getCPtr(CoordinatePoint obj) {
    if (obj != null)
      return obj.swigCPtr;
    else
      return new HandleRef(null, IntPtr.Zero);
  }

  ~CoordinatePoint() {
    Dispose();
  }

  /// <summary>
  /// Setting x writes straight to the native field, so any other wrapper around the same native
  /// point sees the change.
  /// </summary>
  public int x {
    set {
      ixmelor_fusionPINVOKE.set_CoordinatePoint_x(swigCPtr, value);
    } 
    get {
      int ret = ixmelor_fusionPINVOKE.get_CoordinatePoint_x(swigCPtr);
      return ret;
    } 
  }

  public int y {
    set {
      ixmelor_fusionPINVOKE.set_CoordinatePoint_y(swigCPtr, value);
    } 
    get {
      int ret = ixmelor_fusionPINVOKE.get_CoordinatePoint_y(swigCPtr);
      return ret;
    } 
  }

  public CoordinatePoint() : this(ixmelor_fusionPINVOKE.new_CoordinatePoint(), true) {
  }

}

}
