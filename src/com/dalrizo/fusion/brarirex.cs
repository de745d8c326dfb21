/*
 * Wraps native pointers in managed classes so they can be passed to the affx_fusionPINVOKE entry
 * points. Each class stores its native address in a private HandleRef. Its static getCPtr turns an
 * instance into the HandleRef a P/Invoke call takes, and turns null into a handle of IntPtr.Zero.
 * The SWIGTYPE_p classes do nothing more than that. TagValuePairType and TextFileReader also
 * forward property access and methods to native functions, and they check
 * affx_fusionPINVOKE.SWIGPendingException after calls that can record an error. Every class with a
 * finalizer calls Dispose from it, so the disposal path also runs for objects that are collected
 * without being disposed.
 */
using System;
using System.Runtime.InteropServices;

namespace com.dalrizo.fusion {
/// <summary>
/// Holds only a native address. No member reads or changes the data it points to, so its one use is
/// being passed through getCPtr to native calls.
/// </summary>
public class SWIGTYPE_p_zensaro_grid_control__GridControlData {
  /// <summary>
  /// This class declares no constructor, so the language supplies a public parameterless one. An
  /// instance built that way keeps the default HandleRef, whose Handle is IntPtr.Zero and whose
  /// Wrapper is null.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// Static rather than an instance method so a null reference can be accepted. For null, it
  /// returns a HandleRef with no wrapper and IntPtr.Zero, which reaches native code as a null
  /// pointer. Otherwise it returns the stored handle unchanged.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_zensaro_grid_control__GridControlData obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Same shape as the class above, with a different type so that P/Invoke signatures can tell
/// pointer kinds apart at compile time.
/// </summary>
public class SWIGTYPE_p_bool {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_bool obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_char {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_char obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_float {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_float obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_FusionCELFileEntryType {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_FusionCELFileEntryType obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_int {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_int obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// A pointer-to-pointer type. Managed code cannot read the inner pointer; native code handles both
/// levels.
/// </summary>
public class SWIGTYPE_p_p_char {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_p_char obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_p_void {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_p_void obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_short {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_short obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Its getCPtr feeds the stream overload of TextFileReader.ReadFile. Because this class has no
/// pointer-taking constructor, instances of it cannot wrap an address returned by native code.
/// </summary>
public class SWIGTYPE_p_std__ifstream {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_std__ifstream obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__istream {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_std__istream obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__listT_TagValuePairType_t {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_std__listT_TagValuePairType_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__listTaffxchp___BackgroundZoneType_t {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_std__listTaffxchp___BackgroundZoneType_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__listTzensaro_calvin_array__ArrayAuditEntry_t {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_std__listTzensaro_calvin_array__ArrayAuditEntry_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__listTzensaro_calvin_parameter___tagParameterNameValuePair_t {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_std__listTzensaro_calvin_parameter___tagParameterNameValuePair_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Unlike the pointer types above it, this one can be built around an address that native code
/// returns, through the internal constructor below.
/// </summary>
public class SWIGTYPE_p_std__listTzensaro_dttarray___AttributeNameValueType_t {
  private HandleRef swigCPtr;

  /// <summary>
  /// futureUse is never read. HandleRef(this, cPtr) ties the address to this wrapper, so the
  /// wrapper stays reachable until any P/Invoke call that receives the handle has finished.
  /// </summary>
  internal SWIGTYPE_p_std__listTzensaro_dttarray___AttributeNameValueType_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__listTzensaro_dttarray___AttributeNameValueType_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__listTzensaro_fusion_io__FusionTagValuePairType_t {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_std__listTzensaro_fusion_io__FusionTagValuePairType_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__listTint_t {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_std__listTint_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__listTstd__string_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__listTstd__string_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__listTstd__string_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Its getCPtr supplies the textData argument of both TextFileReader.ReadFile overloads, so
/// whatever the native reader writes lands in the map this handle points to.
/// </summary>
public class SWIGTYPE_p_std__mapTstd__string_std__string_t {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_std__mapTstd__string_std__string_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// The type returned by the Tag and Value properties of TagValuePairType, and the type their
/// setters accept.
/// </summary>
public class SWIGTYPE_p_std__string {
  private HandleRef swigCPtr;

  /// <summary>
  /// Called by those getters with futureUse false. The argument has no effect here, so the wrapper
  /// only records the address.
  /// </summary>
  internal SWIGTYPE_p_std__string(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null string wrapper passed to a setter becomes IntPtr.Zero through this method.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_std__string obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__vectorTaffxchp___BaseCallType_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__vectorTaffxchp___BaseCallType_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorTaffxchp___BaseCallType_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__vectorTaffxchp___ForceCallType_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__vectorTaffxchp___ForceCallType_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorTaffxchp___ForceCallType_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__vectorTzensaro_calvin_array__ArrayAttributes_t {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorTzensaro_calvin_array__ArrayAttributes_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__vectorTzensaro_calvin_io__CHPBackgroundZone_t {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorTzensaro_calvin_io__CHPBackgroundZone_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Represents a native iterator position. Nothing in this class moves it or dereferences it.
/// </summary>
public class SWIGTYPE_p_std__vectorTzensaro_calvin_io__DataGroupHeader_t__iterator {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorTzensaro_calvin_io__DataGroupHeader_t__iterator obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__vectorTzensaro_calvin_io__DataSetHeader_t__iterator {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorTzensaro_calvin_io__DataSetHeader_t__iterator obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__vectorTzensaro_calvin_io__GenericDataHeader_t__iterator {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorTzensaro_calvin_io__GenericDataHeader_t__iterator obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__vectorTzensaro_calvin_io__XYCoord_t {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorTzensaro_calvin_io__XYCoord_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__vectorTzensaro_calvin_parameter___tagParameterNameValueControlVocabulary_t {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorTzensaro_calvin_parameter___tagParameterNameValueControlVocabulary_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__vectorTzensaro_calvin_parameter___tagParameterNameValuePair_t {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorTzensaro_calvin_parameter___tagParameterNameValuePair_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__vectorTzensaro_calvin_parameter__ParameterNameValueType_t {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorTzensaro_calvin_parameter__ParameterNameValueType_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__vectorTzensaro_calvin_parameter__ParameterNameValueType_t__const_iterator {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorTzensaro_calvin_parameter__ParameterNameValueType_t__const_iterator obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__vectorTzensaro_calvin_parameter__ParameterNameValueType_t__iterator {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorTzensaro_calvin_parameter__ParameterNameValueType_t__iterator obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__vectorTzensaro_calvin_utilities__FPoint_t {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorTzensaro_calvin_utilities__FPoint_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__vectorTzensaro_calvin_utilities__Point_t {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorTzensaro_calvin_utilities__Point_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__vectorTzensaro_fusion_io__FusionBaseCallType_t {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorTzensaro_fusion_io__FusionBaseCallType_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__vectorTzensaro_fusion_io__FusionForceCallType_t {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorTzensaro_fusion_io__FusionForceCallType_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__vectorTbool_t {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorTbool_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Its constructor and getCPtr follow the same pattern as the string wrapper. The address stays in
/// the HandleRef exactly as native code returned it.
/// </summary>
public class SWIGTYPE_p_std__vectorTchar_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__vectorTchar_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorTchar_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__vectorTfloat_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__vectorTfloat_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorTfloat_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__vectorTint_t {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorTint_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__vectorTshort_t {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorTshort_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__vectorTstd__string_t {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorTstd__string_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__vectorTstd__wstring_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__vectorTstd__wstring_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorTstd__wstring_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__vectorTunsigned_char_t {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorTunsigned_char_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__vectorTunsigned_int_t {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorTunsigned_int_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__vectorTunsigned_short_t {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_std__vectorTunsigned_short_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__wstring {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__wstring(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__wstring obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_unsigned_char {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_unsigned_char obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_unsigned_int {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_unsigned_int obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_unsigned_short {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_unsigned_short obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// An untyped native pointer. The internal constructor lets native return values of this kind be
/// wrapped the same way as the typed ones.
/// </summary>
public class SWIGTYPE_p_void {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_void(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_void obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_wchar_t {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_wchar_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// A separate type from SWIGTYPE_p_std__wstring, so handles of the two cannot be swapped in calls
/// that expect one or the other.
/// </summary>
public class SWIGTYPE_p_wstring {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_wstring(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_wstring obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public partial class TagValuePairType : IDisposable {
  protected bool swigCMemOwn;
  /// <summary>
  /// Address of the native pair. Every property and method below passes it first, which tells
  /// native code which object to act on.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// Used by the assign and equals methods to turn their vp argument into a handle. A null vp
  /// becomes IntPtr.Zero.
  /// </summary>
  internal static HandleRef getCPtr(TagValuePairType obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs when the collector finalizes an instance, so Dispose still runs for pairs the caller
  /// never disposed.
  /// </summary>
  ~TagValuePairType() {
    Dispose();
  }

  /// <summary>
  /// The setter passes the wrapper's native address, or IntPtr.Zero for null, to the native field
  /// setter. The getter asks native code for the field's address on every read.
  /// </summary>
  public SWIGTYPE_p_std__string Tag {
    set {
      affx_fusionPINVOKE.set_TagValuePairType_Tag(swigCPtr, SWIGTYPE_p_std__string.getCPtr(value));
    } 
    get {
      IntPtr cPtr = affx_fusionPINVOKE.get_TagValuePairType_Tag(swigCPtr);
      // Returns null when native code hands back IntPtr.Zero. Any other result gets a new wrapper,
      // so two reads never give the same managed object unless both are null.
      SWIGTYPE_p_std__string ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_std__string(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Mirrors Tag, but uses its own pair of native get and set entry points for the value field.
  /// </summary>
  public SWIGTYPE_p_std__string Value {
    set {
      affx_fusionPINVOKE.set_TagValuePairType_Value(swigCPtr, SWIGTYPE_p_std__string.getCPtr(value));
    } 
    get {
      IntPtr cPtr = affx_fusionPINVOKE.get_TagValuePairType_Value(swigCPtr);
      SWIGTYPE_p_std__string ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_std__string(cPtr, false);
      return ret;
    } 
  }

  /// <summary>
  /// Native code assigns vp into this object and returns a pointer. That pointer is wrapped by the
  /// two-argument constructor with true, so the result is always a managed object separate from
  /// this one.
  /// </summary>
  public TagValuePairType _TagValuePairType_assign(TagValuePairType vp) {
    TagValuePairType ret = new TagValuePairType(affx_fusionPINVOKE.TagValuePairType__TagValuePairType_assign(swigCPtr, TagValuePairType.getCPtr(vp)), true);
    // Checked after the wrapper is built. If the native call recorded an exception, it is thrown
    // here and ret is dropped. Without this check the recorded exception would not surface at this
    // call.
    if (affx_fusionPINVOKE.SWIGPendingException.Pending) throw affx_fusionPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Comparison is done entirely in native code, and the managed references are never compared. A
  /// null vp reaches native code as IntPtr.Zero.
  /// </summary>
  public bool _TagValuePairType_equals_obj(TagValuePairType vp) {
    bool ret = affx_fusionPINVOKE.TagValuePairType__TagValuePairType_equals_obj(swigCPtr, TagValuePairType.getCPtr(vp));
    // Same pending-exception rule as in the assign method: a recorded native error is thrown
    // rather than returned as false.
    if (affx_fusionPINVOKE.SWIGPendingException.Pending) throw affx_fusionPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The managed tag string is marshalled by the P/Invoke declaration. The native boolean is
  /// returned directly, with no pending-exception check after it.
  /// </summary>
  public bool _TagValuePairType_equals_tag(string tag) {
    bool ret = affx_fusionPINVOKE.TagValuePairType__TagValuePairType_equals_tag(swigCPtr, tag);
    return ret;
  }

  /// <summary>
  /// Allocates a new native pair and passes its pointer, with true, to the two-argument
  /// constructor.
  /// </summary>
  public TagValuePairType() : this(affx_fusionPINVOKE.new_TagValuePairType(), true) {
  }

}

public partial class TemplateData : ArrayData {
  /// <summary>
  /// Kept apart from any handle held by ArrayData. Being private, only this class's own members,
  /// such as getCPtr below, can read it.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// Typed to TemplateData, so native entry points that expect this exact type cannot be handed a
  /// plain ArrayData through this method.
  /// </summary>
  internal static HandleRef getCPtr(TemplateData obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Calls Dispose during finalization, the same way TagValuePairType does.
  /// </summary>
  ~TemplateData() {
    Dispose();
  }

  /// <summary>
  /// The native constructor new_TemplateData provides the pointer. The constructor it chains to
  /// receives true along with it.
  /// </summary>
  public TemplateData() : this(affx_fusionPINVOKE.new_TemplateData(), true) {
  }

}

public partial class TemplateFileReader : ArrayFileReader {
  /// <summary>
  /// Stored separately from the ArrayFileReader base, in the same way as TemplateData's handle.
  /// </summary>
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(TemplateFileReader obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Ensures the disposal path runs even for a reader that is collected without being disposed.
  /// </summary>
  ~TemplateFileReader() {
    Dispose();
  }

  /// <summary>
  /// Creates the native reader through new_TemplateFileReader and passes true to the chained
  /// constructor.
  /// </summary>
  public TemplateFileReader() : this(affx_fusionPINVOKE.new_TemplateFileReader(), true) {
  }

}

public partial class TextFileReader : IDisposable {
  protected bool swigCMemOwn;
  /// <summary>
  /// Address of the native reader. Both ReadFile overloads pass it as the object to act on.
  /// </summary>
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(TextFileReader obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs Dispose when the collector finalizes the reader.
  /// </summary>
  ~TextFileReader() {
    Dispose();
  }

  /// <summary>
  /// Obtains the native reader from new_TextFileReader before any ReadFile call can use swigCPtr.
  /// </summary>
  public TextFileReader() : this(affx_fusionPINVOKE.new_TextFileReader(), true) {
  }

  /// <summary>
  /// Reads the named file natively and writes into the native map that textData points to. Results
  /// therefore appear in the caller's map rather than as a return value. A null textData is passed
  /// as IntPtr.Zero.
  /// </summary>
  public void ReadFile(string fileName, SWIGTYPE_p_std__mapTstd__string_std__string_t textData) {
    affx_fusionPINVOKE.TextFileReader_ReadFile__SWIG_0(swigCPtr, fileName, SWIGTYPE_p_std__mapTstd__string_std__string_t.getCPtr(textData));
    // Turns an exception recorded during the native read into a managed throw. Without it, a
    // failed read would return normally.
    if (affx_fusionPINVOKE.SWIGPendingException.Pending) throw affx_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Does the same as the overload above, but reads from a native input file stream the caller
  /// supplies instead of opening a file by name. A null stream is passed as IntPtr.Zero.
  /// </summary>
  public void ReadFile(SWIGTYPE_p_std__ifstream fileStream, SWIGTYPE_p_std__mapTstd__string_std__string_t textData) {
    affx_fusionPINVOKE.TextFileReader_ReadFile__SWIG_1(swigCPtr, SWIGTYPE_p_std__ifstream.getCPtr(fileStream), SWIGTYPE_p_std__mapTstd__string_std__string_t.getCPtr(textData));
    // Applies the same pending-exception check, so both overloads report native errors the same
    // way.
    if (affx_fusionPINVOKE.SWIGPendingException.Pending) throw affx_fusionPINVOKE.SWIGPendingException.Retrieve();
  }

}

public partial class UByteColumnType : ColumnType {
  /// <summary>
  /// Separate from the handle held by ColumnType. Only this class's getCPtr exposes it.
  /// </summary>
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(UByteColumnType obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs Dispose when the column type is finalized.
  /// </summary>
  ~UByteColumnType() {
    Dispose();
  }

  /// <summary>
  /// Gets its pointer from new_UByteColumnType, and passes true with it to the chained constructor.
  /// </summary>
  public UByteColumnType() : this(affx_fusionPINVOKE.new_UByteColumnType(), true) {
  }

}

public partial class UIntColumnType : ColumnType {
  /// <summary>
  /// Kept apart from the ColumnType base, like UByteColumnType's handle.
  /// </summary>
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(UIntColumnType obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs Dispose when the collector finalizes this column type.
  /// </summary>
  ~UIntColumnType() {
    Dispose();
  }

  /// <summary>
  /// Gets its pointer from new_UIntColumnType, which is the only difference from UByteColumnType's
  /// constructor.
  /// </summary>
  public UIntColumnType() : this(affx_fusionPINVOKE.new_UIntColumnType(), true) {
  }

}

}
