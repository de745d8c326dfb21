/*
 * Declares native entry points of the ixmelor_fusion library for the wrappers in this namespace.
 * Each extern method binds one exported symbol. Wrapped objects are passed as HandleRef, strings
 * as marshalled text, and numbers by value. new_ functions return raw native pointers and delete_
 * functions release them; a wrapper passes its pointer to delete_ only while its ownership flag is
 * set. get_/set_ pairs read and write single native fields, and SWIGPendingException reports no
 * pending error, so callers that check it after a native call never throw because of it.
 */
namespace com.dalrizo.fusion {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// With no access modifier the class is internal, so only this assembly can call these entry points
/// directly. The library is resolved by name on the first call to any of them, so a missing library
/// or symbol surfaces at that call as DllNotFoundException or EntryPointNotFoundException, not when
/// the assembly loads.
/// </summary>
class affx_fusionPINVOKE {
  /// <summary>
  /// Has only static members and no fields, so no error state is carried between calls or between
  /// threads.
  /// </summary>
  public class SWIGPendingException {
    // No exception callbacks are registered with the library, so none is ever pending.
    public static bool Pending {
      get { return false; }
    }

    /// <summary>
    /// Always null, matching Pending; a caller that rethrows whatever it retrieves has to skip the
    /// throw on null.
    /// </summary>
    public static Exception Retrieve() {
      return null;
    }
  }

  /// <summary>
  /// Returns a raw pointer rather than a marshalled string, so no text conversion happens at this
  /// boundary; the caller decides how to read it.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_IFusionCHPHeaderAdapter_GetAlgName")]
  public static extern IntPtr IFusionCHPHeaderAdapter_GetAlgName(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_IFusionCHPHeaderAdapter_GetAlgVersion")]
  public static extern IntPtr IFusionCHPHeaderAdapter_GetAlgVersion(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_IFusionCHPHeaderAdapter_GetAlgorithmParameter")]
  public static extern IntPtr IFusionCHPHeaderAdapter_GetAlgorithmParameter(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// The count comes back as an unsigned 32-bit value; an unchecked cast to int for indexing turns
  /// 2147483648 into -2147483648.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_IFusionCHPHeaderAdapter_GetAlgorithmParameterCount")]
  public static extern uint IFusionCHPHeaderAdapter_GetAlgorithmParameterCount(HandleRef jarg1);

  /// <summary>
  /// Returns nothing and takes a second handle; HandleRef keeps both wrappers reachable until the
  /// call returns, so neither can be finalized mid-call.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_IFusionCHPHeaderAdapter_GetAlgorithmParameters")]
  public static extern void IFusionCHPHeaderAdapter_GetAlgorithmParameters(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// A plain int; casting it to AssayType maps 0 to Expression through 3 to Universal by that
  /// enum's declaration order.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_IFusionCHPHeaderAdapter_GetAssayType")]
  public static extern int IFusionCHPHeaderAdapter_GetAssayType(HandleRef jarg1);

  /// <summary>
  /// The two trailing ints go by value, so the native side cannot change the caller's variables.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_IFusionCHPHeaderAdapter_GetBackgroundZone")]
  public static extern void IFusionCHPHeaderAdapter_GetBackgroundZone(HandleRef jarg1, HandleRef jarg2, int jarg3, int jarg4);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_IFusionCHPHeaderAdapter_GetBackgroundZoneInfo")]
  public static extern void IFusionCHPHeaderAdapter_GetBackgroundZoneInfo(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_IFusionCHPHeaderAdapter_GetBackgroundZones")]
  public static extern void IFusionCHPHeaderAdapter_GetBackgroundZones(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_IFusionCHPHeaderAdapter_GetChipType")]
  public static extern IntPtr IFusionCHPHeaderAdapter_GetChipType(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_IFusionCHPHeaderAdapter_GetCols")]
  public static extern int IFusionCHPHeaderAdapter_GetCols(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_IFusionCHPHeaderAdapter_GetMagic")]
  public static extern int IFusionCHPHeaderAdapter_GetMagic(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_IFusionCHPHeaderAdapter_GetNumProbeSets")]
  public static extern int IFusionCHPHeaderAdapter_GetNumProbeSets(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_IFusionCHPHeaderAdapter_GetParentCellFile")]
  public static extern IntPtr IFusionCHPHeaderAdapter_GetParentCellFile(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_IFusionCHPHeaderAdapter_GetProgID")]
  public static extern IntPtr IFusionCHPHeaderAdapter_GetProgID(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_IFusionCHPHeaderAdapter_GetRows")]
  public static extern int IFusionCHPHeaderAdapter_GetRows(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_IFusionCHPHeaderAdapter_GetSummaryParameter")]
  public static extern IntPtr IFusionCHPHeaderAdapter_GetSummaryParameter(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_IFusionCHPHeaderAdapter_GetSummaryParameters")]
  public static extern void IFusionCHPHeaderAdapter_GetSummaryParameters(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_IFusionCHPHeaderAdapter_GetVersion")]
  public static extern int IFusionCHPHeaderAdapter_GetVersion(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_MIMEValue_GetValue")]
  public static extern IntPtr MIMEValue_GetValue(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_MIMEValue_MIMEValue_copy")]
  public static extern IntPtr MIMEValue_MIMEValue_copy(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// bool uses the default four-byte BOOL marshalling, so any nonzero 32-bit native result reads as
  /// true.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_MIMEValue_MIMEValue_equals")]
  public static extern bool MIMEValue_MIMEValue_equals(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// A separate symbol rather than a negated equals, so both answers come straight from native
  /// comparisons.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_MIMEValue_MIMEValue_not_equals")]
  public static extern bool MIMEValue_MIMEValue_not_equals(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_MIMEValue_SetValue")]
  public static extern void MIMEValue_SetValue(HandleRef jarg1, HandleRef jarg2, uint jarg3);

  /// <summary>
  /// Size is unsigned 32-bit, so zero is the smallest result and no negative value can signal
  /// failure.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_MIMEValue_Size")]
  public static extern uint MIMEValue_Size(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_ParameterNameValueControlVocabulary_ParameterNameValueControlVocabulary_copy")]
  public static extern IntPtr ParameterNameValueControlVocabulary_ParameterNameValueControlVocabulary_copy(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// This entry and the next both take two handles and differ only in symbol, so calling the wrong
  /// one compiles and marshals without any error.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_ParameterNameValueControlVocabulary_ParameterNameValueControlVocabulary_equals_name")]
  public static extern bool ParameterNameValueControlVocabulary_ParameterNameValueControlVocabulary_equals_name(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_ParameterNameValueControlVocabulary_ParameterNameValueControlVocabulary_equals_obj")]
  public static extern bool ParameterNameValueControlVocabulary_ParameterNameValueControlVocabulary_equals_obj(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_TagValuePairType__TagValuePairType_assign")]
  public static extern IntPtr TagValuePairType__TagValuePairType_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_TagValuePairType__TagValuePairType_equals_obj")]
  public static extern bool TagValuePairType__TagValuePairType_equals_obj(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// Unlike the sibling comparisons, the tag arrives as a managed string, marshalled as a
  /// null-terminated ANSI copy under default DllImport settings; a null string reaches native code
  /// as a null pointer.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_TagValuePairType__TagValuePairType_equals_tag")]
  public static extern bool TagValuePairType__TagValuePairType_equals_tag(HandleRef jarg1, string jarg2);

  /// <summary>
  /// Two entry points for one overloaded operation: this one takes the path as a marshalled string,
  /// the next takes a handle in that slot, and the third argument is a handle in both.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_TextFileReader_ReadFile__SWIG_0")]
  public static extern void TextFileReader_ReadFile__SWIG_0(HandleRef jarg1, string jarg2, HandleRef jarg3);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_TextFileReader_ReadFile__SWIG_1")]
  public static extern void TextFileReader_ReadFile__SWIG_1(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  /// <summary>
  /// Wrappers call a delete_ entry only from Dispose, only while they own the object and their
  /// handle is non-zero, and then zero the handle so the same pointer is never passed here twice.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_ArrayData")]
  public static extern void delete_ArrayData(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_ArrayFileReader")]
  public static extern void delete_ArrayFileReader(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_IFusionCHPHeaderAdapter")]
  public static extern void delete_IFusionCHPHeaderAdapter(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_IntColumnType")]
  public static extern void delete_IntColumnType(HandleRef jarg1);

  /// <summary>
  /// Exception types are native objects here too, created through new_ entries and released through
  /// delete_ entries like any other wrapped type.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_InvalidFileTypeException")]
  public static extern void delete_InvalidFileTypeException(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_InvalidVersionException")]
  public static extern void delete_InvalidVersionException(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_MIMEValue")]
  public static extern void delete_MIMEValue(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_NotImplementedException")]
  public static extern void delete_NotImplementedException(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_OutOfRangeParameterException")]
  public static extern void delete_OutOfRangeParameterException(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_ParameterDataValue")]
  public static extern void delete_ParameterDataValue(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_ParameterMismatchException")]
  public static extern void delete_ParameterMismatchException(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_ParameterNameValueControlVocabulary")]
  public static extern void delete_ParameterNameValueControlVocabulary(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_TagValuePairType")]
  public static extern void delete_TagValuePairType(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_TemplateData")]
  public static extern void delete_TemplateData(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_TemplateFileReader")]
  public static extern void delete_TemplateFileReader(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_TextFileReader")]
  public static extern void delete_TextFileReader(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_UByteColumnType")]
  public static extern void delete_UByteColumnType(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_UIntColumnType")]
  public static extern void delete_UIntColumnType(HandleRef jarg1);

  /// <summary>
  /// Each typed getter reads one member of the same native value; nothing here records which member
  /// was last set.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_get_ParameterDataValue_f32")]
  public static extern float get_ParameterDataValue_f32(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_get_ParameterDataValue_i16")]
  public static extern short get_ParameterDataValue_i16(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_get_ParameterDataValue_i32")]
  public static extern int get_ParameterDataValue_i32(HandleRef jarg1);

  /// <summary>
  /// Typed as char: under default Ansi marshalling one native byte is mapped through the ANSI code
  /// page to a UTF-16 char, so a caller wanting the numeric value has to convert from char.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_get_ParameterDataValue_i8")]
  public static extern char get_ParameterDataValue_i8(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_get_ParameterDataValue_iu16")]
  public static extern ushort get_ParameterDataValue_iu16(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_get_ParameterDataValue_iu32")]
  public static extern uint get_ParameterDataValue_iu32(HandleRef jarg1);

  /// <summary>
  /// byte is unsigned 0 to 255 and maps to one native byte with no conversion.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_get_ParameterDataValue_iu8")]
  public static extern byte get_ParameterDataValue_iu8(HandleRef jarg1);

  /// <summary>
  /// Returns the field as a raw pointer; the wrapper built around it decides through its ownership
  /// flag whether Dispose deletes it.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_get_ParameterNameValueControlVocabulary_ControlledVocabulary")]
  public static extern IntPtr get_ParameterNameValueControlVocabulary_ControlledVocabulary(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_get_ParameterNameValueControlVocabulary_Name")]
  public static extern IntPtr get_ParameterNameValueControlVocabulary_Name(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_get_ParameterNameValueControlVocabulary_Value")]
  public static extern IntPtr get_ParameterNameValueControlVocabulary_Value(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_get_TagValuePairType_Tag")]
  public static extern IntPtr get_TagValuePairType_Tag(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_get_TagValuePairType_Value")]
  public static extern IntPtr get_TagValuePairType_Value(HandleRef jarg1);

  /// <summary>
  /// Takes no arguments and returns the raw pointer to the new native object; whoever wraps it with
  /// ownership set is responsible for the matching delete_ call.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_IntColumnType")]
  public static extern IntPtr new_IntColumnType();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_InvalidFileTypeException")]
  public static extern IntPtr new_InvalidFileTypeException();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_InvalidVersionException")]
  public static extern IntPtr new_InvalidVersionException();

  /// <summary>
  /// Three constructor entries for one type, told apart by suffix: no arguments, a handle with a
  /// uint, or a single handle.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_MIMEValue__SWIG_0")]
  public static extern IntPtr new_MIMEValue__SWIG_0();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_MIMEValue__SWIG_1")]
  public static extern IntPtr new_MIMEValue__SWIG_1(HandleRef jarg1, uint jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_MIMEValue__SWIG_2")]
  public static extern IntPtr new_MIMEValue__SWIG_2(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_NotImplementedException")]
  public static extern IntPtr new_NotImplementedException();

  /// <summary>
  /// Built from two handles; HandleRef keeps both wrappers alive until this call returns, and no
  /// longer.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_OutOfRangeParameterException")]
  public static extern IntPtr new_OutOfRangeParameterException(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_ParameterDataValue")]
  public static extern IntPtr new_ParameterDataValue();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_ParameterMismatchException")]
  public static extern IntPtr new_ParameterMismatchException();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_ParameterNameValueControlVocabulary")]
  public static extern IntPtr new_ParameterNameValueControlVocabulary();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_TagValuePairType")]
  public static extern IntPtr new_TagValuePairType();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_TemplateData")]
  public static extern IntPtr new_TemplateData();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_TemplateFileReader")]
  public static extern IntPtr new_TemplateFileReader();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_TextFileReader")]
  public static extern IntPtr new_TextFileReader();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_UByteColumnType")]
  public static extern IntPtr new_UByteColumnType();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_UIntColumnType")]
  public static extern IntPtr new_UIntColumnType();

  /// <summary>
  /// Setters pass the new value by value; float is 32-bit, matching the f32 getter.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_set_ParameterDataValue_f32")]
  public static extern void set_ParameterDataValue_f32(HandleRef jarg1, float jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_set_ParameterDataValue_i16")]
  public static extern void set_ParameterDataValue_i16(HandleRef jarg1, short jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_set_ParameterDataValue_i32")]
  public static extern void set_ParameterDataValue_i32(HandleRef jarg1, int jarg2);

  /// <summary>
  /// The char is narrowed to one byte by the Ansi marshaller, so only characters the ANSI code page
  /// can hold arrive unchanged.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_set_ParameterDataValue_i8")]
  public static extern void set_ParameterDataValue_i8(HandleRef jarg1, char jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_set_ParameterDataValue_iu16")]
  public static extern void set_ParameterDataValue_iu16(HandleRef jarg1, ushort jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_set_ParameterDataValue_iu32")]
  public static extern void set_ParameterDataValue_iu32(HandleRef jarg1, uint jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_set_ParameterDataValue_iu8")]
  public static extern void set_ParameterDataValue_iu8(HandleRef jarg1, byte jarg2);

  /// <summary>
  /// Field setters take the new value as a handle, so the native side receives only the pointer;
  /// the value's wrapper keeps its own ownership flag, and that flag alone governs whether
  /// disposing it deletes anything.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_set_ParameterNameValueControlVocabulary_ControlledVocabulary")]
  public static extern void set_ParameterNameValueControlVocabulary_ControlledVocabulary(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_set_ParameterNameValueControlVocabulary_Name")]
  public static extern void set_ParameterNameValueControlVocabulary_Name(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_set_ParameterNameValueControlVocabulary_Value")]
  public static extern void set_ParameterNameValueControlVocabulary_Value(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_set_TagValuePairType_Tag")]
  public static extern void set_TagValuePairType_Tag(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_set_TagValuePairType_Value")]
  public static extern void set_TagValuePairType_Value(HandleRef jarg1, HandleRef jarg2);
}

}
