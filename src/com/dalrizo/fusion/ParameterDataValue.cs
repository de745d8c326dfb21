/*
 * Wraps a native object with seven typed members, signed and unsigned 8-, 16- and 32-bit integers
 * plus a 32-bit float, each exposed as a property. Every get and set is a separate native call on
 * swigCPtr with no managed copy, so a read reflects the native object at that moment.
 */
namespace com.dalrizo.fusion {
using System;
using System.Runtime.InteropServices;

public partial class ParameterDataValue : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal static HandleRef getCPtr(ParameterDataValue obj) {
    if (obj != null) return obj.swigCPtr;
    return new HandleRef(null, IntPtr.Zero);
  }

  ~ParameterDataValue() {
    Dispose();
  }

  /// <summary>
  /// The member is exposed as a C# char; C# promotes char to int in arithmetic, so results need an
  /// explicit cast back to char.
  /// </summary>
  public char i8 {
    set {
      affx_fusionPINVOKE.set_ParameterDataValue_i8(swigCPtr, value);
    } 
    get {
      char ret = affx_fusionPINVOKE.get_ParameterDataValue_i8(swigCPtr);
      return ret;
    } 
  }

  public short i16 {
    set {
      affx_fusionPINVOKE.set_ParameterDataValue_i16(swigCPtr, value);
    } 
    get {
      short ret = affx_fusionPINVOKE.get_ParameterDataValue_i16(swigCPtr);
      return ret;
    } 
  }

  public int i32 {
    set {
      affx_fusionPINVOKE.set_ParameterDataValue_i32(swigCPtr, value);
    } 
    get {
      int ret = affx_fusionPINVOKE.get_ParameterDataValue_i32(swigCPtr);
      return ret;
    } 
  }

  public byte iu8 {
    set {
      affx_fusionPINVOKE.set_ParameterDataValue_iu8(swigCPtr, value);
    } 
    get {
      byte ret = affx_fusionPINVOKE.get_ParameterDataValue_iu8(swigCPtr);
      return ret;
    } 
  }

  public ushort iu16 {
    set {
      affx_fusionPINVOKE.set_ParameterDataValue_iu16(swigCPtr, value);
    } 
    get {
      ushort ret = affx_fusionPINVOKE.get_ParameterDataValue_iu16(swigCPtr);
      return ret;
    } 
  }

  public uint iu32 {
    set {
      affx_fusionPINVOKE.set_ParameterDataValue_iu32(swigCPtr, value);
    } 
    get {
      uint ret = affx_fusionPINVOKE.get_ParameterDataValue_iu32(swigCPtr);
      return ret;
    } 
  }

  public float f32 {
    set {
      affx_fusionPINVOKE.set_ParameterDataValue_f32(swigCPtr, value);
    } 
    get {
      float ret = affx_fusionPINVOKE.get_ParameterDataValue_f32(swigCPtr);
      return ret;
    } 
  }

  /// <summary>
  /// Creates a fresh native object; the properties return whatever it holds until they are set.
  /// </summary>
  public ParameterDataValue() : this(affx_fusionPINVOKE.new_ParameterDataValue(), true) {
  }
}

}
