/*
 * Wraps a native record holding a Name and a Value, both wstrings, plus a ControlledVocabulary
 * vector of wstrings, all stored on the native side and reached through property calls on
 * swigCPtr. The Name and Value getters return a new wrapper built with true on each read, while
 * ControlledVocabulary returns a wrapper built with false, or null. Copy and the two equality
 * members forward to native calls, comparing against another instance or against a name alone, and
 * rethrow pending native errors.
 */
namespace com.dalrizo.fusion {
using System;
using System.Runtime.InteropServices;

public partial class ParameterNameValueControlVocabulary : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal static HandleRef getCPtr(ParameterNameValueControlVocabulary obj) {
    if (obj != null) return obj.swigCPtr;
    return new HandleRef(null, IntPtr.Zero);
  }

  ~ParameterNameValueControlVocabulary() {
    Dispose();
  }

  public SWIGTYPE_p_std__wstring Name {
    set {
      affx_fusionPINVOKE.set_ParameterNameValueControlVocabulary_Name(swigCPtr, SWIGTYPE_p_std__wstring.getCPtr(value));
      // Setters pass the wstring by handle and rethrow any pending native error, so a failed
      // assignment throws here.
      if (affx_fusionPINVOKE.SWIGPendingException.Pending) throw affx_fusionPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      // Each read creates a new wrapper object, so two reads of Name are never reference-equal.
      SWIGTYPE_p_std__wstring ret = new SWIGTYPE_p_std__wstring(affx_fusionPINVOKE.get_ParameterNameValueControlVocabulary_Name(swigCPtr), true);
      if (affx_fusionPINVOKE.SWIGPendingException.Pending) throw affx_fusionPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SWIGTYPE_p_std__wstring Value {
    set {
      affx_fusionPINVOKE.set_ParameterNameValueControlVocabulary_Value(swigCPtr, SWIGTYPE_p_std__wstring.getCPtr(value));
      if (affx_fusionPINVOKE.SWIGPendingException.Pending) throw affx_fusionPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      SWIGTYPE_p_std__wstring ret = new SWIGTYPE_p_std__wstring(affx_fusionPINVOKE.get_ParameterNameValueControlVocabulary_Value(swigCPtr), true);
      if (affx_fusionPINVOKE.SWIGPendingException.Pending) throw affx_fusionPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SWIGTYPE_p_std__vectorTstd__wstring_t ControlledVocabulary {
    set {
      affx_fusionPINVOKE.set_ParameterNameValueControlVocabulary_ControlledVocabulary(swigCPtr, SWIGTYPE_p_std__vectorTstd__wstring_t.getCPtr(value));
    } 
    get {
      IntPtr cPtr = affx_fusionPINVOKE.get_ParameterNameValueControlVocabulary_ControlledVocabulary(swigCPtr);
      // A zero pointer maps to null; unlike Name and Value, the getter and setter here do no
      // pending-exception check.
      SWIGTYPE_p_std__vectorTstd__wstring_t ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_std__vectorTstd__wstring_t(cPtr, false);
      return ret;
    } 
  }

  public ParameterNameValueControlVocabulary ParameterNameValueControlVocabulary_copy(ParameterNameValueControlVocabulary param) {
    // Passes this object and param to the native copy call and wraps the returned pointer with
    // true, whereas MIMEValue_copy wraps its result with false.
    ParameterNameValueControlVocabulary ret = new ParameterNameValueControlVocabulary(affx_fusionPINVOKE.ParameterNameValueControlVocabulary_ParameterNameValueControlVocabulary_copy(swigCPtr, ParameterNameValueControlVocabulary.getCPtr(param)), true);
    if (affx_fusionPINVOKE.SWIGPendingException.Pending) throw affx_fusionPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public bool ParameterNameValueControlVocabulary_equals_obj(ParameterNameValueControlVocabulary param) {
    bool ret = affx_fusionPINVOKE.ParameterNameValueControlVocabulary_ParameterNameValueControlVocabulary_equals_obj(swigCPtr, ParameterNameValueControlVocabulary.getCPtr(param));
    if (affx_fusionPINVOKE.SWIGPendingException.Pending) throw affx_fusionPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Compares against a name alone, taking a wstring handle, while equals_obj takes a whole
  /// instance.
  /// </summary>
  public bool ParameterNameValueControlVocabulary_equals_name(SWIGTYPE_p_std__wstring name) {
    bool ret = affx_fusionPINVOKE.ParameterNameValueControlVocabulary_ParameterNameValueControlVocabulary_equals_name(swigCPtr, SWIGTYPE_p_std__wstring.getCPtr(name));
    if (affx_fusionPINVOKE.SWIGPendingException.Pending) throw affx_fusionPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public ParameterNameValueControlVocabulary() : this(affx_fusionPINVOKE.new_ParameterNameValueControlVocabulary(), true) {
  }
}

}
