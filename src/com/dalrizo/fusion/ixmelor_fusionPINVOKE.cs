/*
 * Binds managed static methods to exported functions of the native library ixmelor_fusion, one
 * extern per native symbol named in its EntryPoint, so that wrapper code in the same assembly can
 * create, query, change and free native objects for CDF, CEL, CHP, MSK, PSI, DTT and generic
 * data-group and data-set files. Every call follows one path: the caller passes a HandleRef
 * holding its native pointer, the marshaler converts strings, bools, chars and numbers, the native
 * function runs, and the result comes back as a plain value, a marshaled string or a raw IntPtr
 * the caller must wrap itself. Objects appear through the new_ entries and are handed back through
 * the matching delete_ entries, so the pointer a new_ call returns is the state a wrapper carries
 * between calls. SWIGPendingException never reports a waiting exception, so a check of it after a
 * call always finds nothing to rethrow.
 */
namespace com.dalrizo.fusion {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// With no access modifier this top-level class is internal, so its public externs can only be
/// reached from inside this assembly. It holds no fields; it is only a table of entry points. The
/// library name carries no extension, and the runtime adds the platform's prefix and suffix when it
/// probes for the file. The library is loaded on the first call to any extern here, and
/// DllNotFoundException is thrown then if it cannot be found. A misspelled EntryPoint surfaces only
/// as EntryPointNotFoundException on the first call to that one method, not when the class loads.
/// </summary>
class ixmelor_fusionPINVOKE {
  /// <summary>
  /// Nested public class; because the outer class is internal it is still visible only within the
  /// assembly. It offers the usual pair of checks a caller makes after a native call: ask whether
  /// an exception is waiting, then fetch it.
  /// </summary>
  public class SWIGPendingException {
    // No exception callbacks are registered with the library, so none is ever pending.
    public static bool Pending {
      // Constant false, so any code that branches on Pending after a native call always takes the
      // no-exception path and never calls Retrieve for a real error.
      get { return false; }
    }

    /// <summary>
    /// Returns null to agree with Pending: there is no stored exception object to hand back.
    /// </summary>
    public static Exception Retrieve() {
      return null;
    }
  }

  /// <summary>
  /// HandleRef pairs the managed wrapper with its native pointer, so the garbage collector cannot
  /// collect that wrapper, and so cannot run any finalizer it has, while this native call is still
  /// using the pointer. The returned native char pointer is copied into a new managed string by the
  /// marshaler.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCDFFileData_GetError")]
  public static extern string CCDFFileData_GetError(HandleRef jarg1);

  /// <summary>
  /// Returns a raw pointer, not a wrapped object; the signature carries no size or ownership
  /// information, so whoever receives it must wrap it in the matching managed type before use.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCDFFileData_GetHeader")]
  public static extern IntPtr CCDFFileData_GetHeader(HandleRef jarg1);

  /// <summary>
  /// The int is passed by value as a signed 32-bit number, so any range checking on the index
  /// happens on the native side or in the calling wrapper, not here.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCDFFileData_GetProbeSetName")]
  public static extern string CCDFFileData_GetProbeSetName(HandleRef jarg1, int jarg2);

  /// <summary>
  /// With no MarshalAs attribute a bool return is read as a 4-byte Win32 BOOL, so any nonzero
  /// native value becomes true and only zero becomes false.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCDFFileData_Read")]
  public static extern bool CCDFFileData_Read(HandleRef jarg1);

  /// <summary>
  /// CharSet is left at its default, so the string is converted to a null-terminated single-byte
  /// copy that lives only for the duration of the call; nothing on the native side can keep using
  /// that buffer after the call returns.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCDFFileData_SetFileName")]
  public static extern void CCDFFileData_SetFileName(HandleRef jarg1, string jarg2);

  /// <summary>
  /// Takes a handle to a header object rather than to the file-data object, so the caller needs a
  /// separate wrapper for that header before it can ask for this count.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCDFFileHeader_GetNumProbeSets")]
  public static extern int CCDFFileHeader_GetNumProbeSets(HandleRef jarg1);

  /// <summary>
  /// Both strings are converted to separate temporary single-byte copies, in argument order, so
  /// swapping the two arguments is not caught by the marshaler.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_AddAlgorithmParameter")]
  public static extern void CCELFileData_AddAlgorithmParameter(HandleRef jarg1, string jarg2, string jarg3);

  /// <summary>
  /// Takes only the object handle and returns nothing, so success or failure can only be observed
  /// through later calls on the same object.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_AllocateEntries")]
  public static extern void CCELFileData_AllocateEntries(HandleRef jarg1);

  /// <summary>
  /// Same shape as CCELFileData_AllocateEntries but bound to a different native symbol; the two are
  /// not interchangeable even though their managed signatures match.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_AllocateTranscriptomeEntries")]
  public static extern void CCELFileData_AllocateTranscriptomeEntries(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_Clear")]
  public static extern void CCELFileData_Clear(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_Close")]
  public static extern void CCELFileData_Close(HandleRef jarg1);

  /// <summary>
  /// No result comes back; any state change is visible only through the object's later calls.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_EnsureNotMmapped")]
  public static extern void CCELFileData_EnsureNotMmapped(HandleRef jarg1);

  /// <summary>
  /// Bool result uses the same 4-byte BOOL rule as the other bool returns: nonzero native values
  /// read as true.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_Exists")]
  public static extern bool CCELFileData_Exists(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetAlg")]
  public static extern string CCELFileData_GetAlg(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetAlgorithmParameter")]
  public static extern string CCELFileData_GetAlgorithmParameter(HandleRef jarg1, string jarg2);

  /// <summary>
  /// Takes a position as a signed int and returns a marshaled string, so a caller can walk
  /// positions from zero up to the count returned by CCELFileData_GetNumberAlgorithmParameters.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetAlgorithmParameterTag")]
  public static extern string CCELFileData_GetAlgorithmParameterTag(HandleRef jarg1, int jarg2);

  /// <summary>
  /// Returns everything as one marshaled string, in contrast to the per-tag lookups above; any
  /// splitting of that text happens in managed code.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetAlgorithmParameters")]
  public static extern string CCELFileData_GetAlgorithmParameters(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetCellMargin")]
  public static extern int CCELFileData_GetCellMargin(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetChipType")]
  public static extern string CCELFileData_GetChipType(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetCols")]
  public static extern int CCELFileData_GetCols(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetDatHeader")]
  public static extern string CCELFileData_GetDatHeader(HandleRef jarg1);

  /// <summary>
  /// The void return means the result can only come back through the last HandleRef, so the caller
  /// must pass a handle to an existing native object for the call to fill. This form locates the
  /// cell with one int.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetEntry__SWIG_0")]
  public static extern void CCELFileData_GetEntry__SWIG_0(HandleRef jarg1, int jarg2, HandleRef jarg3);

  /// <summary>
  /// Same as the one-int form except the cell is located by two ints; both forms write into the
  /// object behind the last HandleRef.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetEntry__SWIG_1")]
  public static extern void CCELFileData_GetEntry__SWIG_1(HandleRef jarg1, int jarg2, int jarg3, HandleRef jarg4);

  /// <summary>
  /// The marshaler copies the returned native text into a managed string, so the managed copy does
  /// not change if the native error text later changes.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetError")]
  public static extern string CCELFileData_GetError(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetFileFormat")]
  public static extern int CCELFileData_GetFileFormat(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetFileName")]
  public static extern string CCELFileData_GetFileName(HandleRef jarg1);

  /// <summary>
  /// The size comes back as an unsigned 32-bit value, so sizes above int.MaxValue arrive intact;
  /// cast unchecked to int, 3,000,000,000 would become -1,294,967,296.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetFileSize")]
  public static extern uint CCELFileData_GetFileSize(HandleRef jarg1);

  /// <summary>
  /// Returns a raw pointer where the matching setter CCELFileData_SetGridCorners takes a HandleRef,
  /// so a caller moving corners between objects has to wrap this pointer first.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetGridCorners")]
  public static extern IntPtr CCELFileData_GetGridCorners(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetHeader")]
  public static extern IntPtr CCELFileData_GetHeader(HandleRef jarg1);

  /// <summary>
  /// One string goes in as a temporary single-byte copy and another comes back as a fresh managed
  /// string; the two are marshaled independently.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetHeaderKey")]
  public static extern string CCELFileData_GetHeaderKey(HandleRef jarg1, string jarg2);

  /// <summary>
  /// Returns the whole header as one marshaled string rather than a pointer to a header object,
  /// unlike CCELFileData_GetHeader, which returns an IntPtr.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetHeaderString")]
  public static extern string CCELFileData_GetHeaderString(HandleRef jarg1);

  /// <summary>
  /// Float results are 32-bit IEEE values returned unchanged. This form locates the cell with one
  /// int; the next form uses two.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetIntensity__SWIG_0")]
  public static extern float CCELFileData_GetIntensity__SWIG_0(HandleRef jarg1, int jarg2);

  /// <summary>
  /// Two-int form of the intensity getter; its native symbol differs from the one-int form, so each
  /// binding must keep its own EntryPoint.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetIntensity__SWIG_1")]
  public static extern float CCELFileData_GetIntensity__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  /// <summary>
  /// Signed int count, so a negative value is representable here even though a count would not
  /// normally be negative.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetNumCells")]
  public static extern int CCELFileData_GetNumCells(HandleRef jarg1);

  /// <summary>
  /// Unsigned counts, unlike the signed GetNumCells; comparing the two in C# promotes both to long,
  /// so no wrap occurs in that comparison.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetNumMasked")]
  public static extern uint CCELFileData_GetNumMasked(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetNumOutliers")]
  public static extern uint CCELFileData_GetNumOutliers(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetNumberAlgorithmParameters")]
  public static extern int CCELFileData_GetNumberAlgorithmParameters(HandleRef jarg1);

  /// <summary>
  /// Returns a marshaled string; the managed copy is independent of native memory once the call
  /// returns.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetParams")]
  public static extern string CCELFileData_GetParams(HandleRef jarg1);

  /// <summary>
  /// The result is a signed 16-bit value, so in C# it ranges from -32,768 to 32,767. This form
  /// takes one int for the cell.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetPixels__SWIG_0")]
  public static extern short CCELFileData_GetPixels__SWIG_0(HandleRef jarg1, int jarg2);

  /// <summary>
  /// Two-int form of the pixel getter; the short result follows the same signed 16-bit range.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetPixels__SWIG_1")]
  public static extern short CCELFileData_GetPixels__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  /// <summary>
  /// The state comes back as a plain int; the meaning of its values is defined by the native
  /// library, not here.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetReadState")]
  public static extern int CCELFileData_GetReadState(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetRows")]
  public static extern int CCELFileData_GetRows(HandleRef jarg1);

  /// <summary>
  /// One-int form of the float getter; paired with the two-int form below and with the setters
  /// CCELFileData_SetStdv__SWIG_0 and __SWIG_1.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetStdv__SWIG_0")]
  public static extern float CCELFileData_GetStdv__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetStdv__SWIG_1")]
  public static extern float CCELFileData_GetStdv__SWIG_1(HandleRef jarg1, int jarg2, int jarg3);

  /// <summary>
  /// Returns the raw native pointer as an IntPtr with no wrapper around it.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetThisPtr")]
  public static extern IntPtr CCELFileData_GetThisPtr(HandleRef jarg1);

  /// <summary>
  /// Like CCELFileData_GetEntry, the void return means the last HandleRef must name an existing
  /// native object into which the entry is written; this form takes one int.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetTranscriptomeEntry__SWIG_0")]
  public static extern void CCELFileData_GetTranscriptomeEntry__SWIG_0(HandleRef jarg1, int jarg2, HandleRef jarg3);

  /// <summary>
  /// Two-int form of the transcriptome entry getter, writing into the object behind the last
  /// HandleRef.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetTranscriptomeEntry__SWIG_1")]
  public static extern void CCELFileData_GetTranscriptomeEntry__SWIG_1(HandleRef jarg1, int jarg2, int jarg3, HandleRef jarg4);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_GetVersion")]
  public static extern int CCELFileData_GetVersion(HandleRef jarg1);

  /// <summary>
  /// Takes one int and returns one int; CCELFileData_IndexToY has the same shape, so a caller needs
  /// both calls to get two coordinates back from one index.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_IndexToX")]
  public static extern int CCELFileData_IndexToX(HandleRef jarg1, int jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_IndexToY")]
  public static extern int CCELFileData_IndexToY(HandleRef jarg1, int jarg2);

  /// <summary>
  /// One of several bool queries on the file format; each uses its own native symbol and the 4-byte
  /// BOOL return rule.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_IsCompactCelFile")]
  public static extern bool CCELFileData_IsCompactCelFile(HandleRef jarg1);

  /// <summary>
  /// In this pair the two-int form is __SWIG_0 and the one-int form is __SWIG_1, the reverse of the
  /// getters above, so suffix numbers cannot be used to infer parameter shape.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_IsMasked__SWIG_0")]
  public static extern bool CCELFileData_IsMasked__SWIG_0(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_IsMasked__SWIG_1")]
  public static extern bool CCELFileData_IsMasked__SWIG_1(HandleRef jarg1, int jarg2);

  /// <summary>
  /// As with CCELFileData_IsMasked, __SWIG_0 takes two ints and __SWIG_1 takes one.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_IsOutlier__SWIG_0")]
  public static extern bool CCELFileData_IsOutlier__SWIG_0(HandleRef jarg1, int jarg2, int jarg3);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_IsOutlier__SWIG_1")]
  public static extern bool CCELFileData_IsOutlier__SWIG_1(HandleRef jarg1, int jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_IsTranscriptomeBcelFile")]
  public static extern bool CCELFileData_IsTranscriptomeBcelFile(HandleRef jarg1);

  /// <summary>
  /// The same query exists on CCHP file data as CCHPFileData_IsXDACompatibleFile, bound to a
  /// different native symbol.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_IsXDACompatibleFile")]
  public static extern bool CCELFileData_IsXDACompatibleFile(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_Munmap")]
  public static extern void CCELFileData_Munmap(HandleRef jarg1);

  /// <summary>
  /// Three ReadEx forms narrow step by step: string plus int here, string only in __SWIG_1, and
  /// handle only in __SWIG_2.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_ReadEx__SWIG_0")]
  public static extern bool CCELFileData_ReadEx__SWIG_0(HandleRef jarg1, string jarg2, int jarg3);

  /// <summary>
  /// String-only form of ReadEx; the string travels as a temporary single-byte copy.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_ReadEx__SWIG_1")]
  public static extern bool CCELFileData_ReadEx__SWIG_1(HandleRef jarg1, string jarg2);

  /// <summary>
  /// Handle-only form; it takes no name at all.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_ReadEx__SWIG_2")]
  public static extern bool CCELFileData_ReadEx__SWIG_2(HandleRef jarg1);

  /// <summary>
  /// Bool result read as a 4-byte BOOL, so any nonzero native value becomes true.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_ReadHeader")]
  public static extern bool CCELFileData_ReadHeader(HandleRef jarg1);

  /// <summary>
  /// The bool argument is marshaled as a 4-byte BOOL, so true goes out as 1 and false as 0; the
  /// other Read form omits this argument entirely.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_Read__SWIG_0")]
  public static extern bool CCELFileData_Read__SWIG_0(HandleRef jarg1, bool jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_Read__SWIG_1")]
  public static extern bool CCELFileData_Read__SWIG_1(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_SetAlgorithmName")]
  public static extern void CCELFileData_SetAlgorithmName(HandleRef jarg1, string jarg2);

  /// <summary>
  /// The entry is passed by HandleRef, so it must be a live native object; the managed side does no
  /// copying of its fields. This form takes two ints before the entry.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_SetCellEntry__SWIG_0")]
  public static extern void CCELFileData_SetCellEntry__SWIG_0(HandleRef jarg1, int jarg2, int jarg3, HandleRef jarg4);

  /// <summary>
  /// One-int form of CCELFileData_SetCellEntry__SWIG_0, with the entry handle as the last argument.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_SetCellEntry__SWIG_1")]
  public static extern void CCELFileData_SetCellEntry__SWIG_1(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_SetChipType")]
  public static extern void CCELFileData_SetChipType(HandleRef jarg1, string jarg2);

  /// <summary>
  /// Two ints by value, in the order given; nothing in the managed signature tells which is rows
  /// and which is columns, so call sites must match the native order.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_SetDimensions")]
  public static extern void CCELFileData_SetDimensions(HandleRef jarg1, int jarg2, int jarg3);

  /// <summary>
  /// Takes a string from the caller and returns nothing, the inverse direction of
  /// CCELFileData_GetError.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_SetError")]
  public static extern void CCELFileData_SetError(HandleRef jarg1, string jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_SetFileFormat")]
  public static extern void CCELFileData_SetFileFormat(HandleRef jarg1, int jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_SetFileName")]
  public static extern void CCELFileData_SetFileName(HandleRef jarg1, string jarg2);

  /// <summary>
  /// The corners are passed as a native object by HandleRef, matching the IntPtr that
  /// CCELFileData_GetGridCorners returns once it is wrapped.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_SetGridCorners")]
  public static extern void CCELFileData_SetGridCorners(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// Setter counterpart of CCELFileData_GetIntensity__SWIG_0, taking the float value after the
  /// one-int cell position.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_SetIntensity__SWIG_0")]
  public static extern void CCELFileData_SetIntensity__SWIG_0(HandleRef jarg1, int jarg2, float jarg3);

  /// <summary>
  /// Two-int setter; the float is always the last argument.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_SetIntensity__SWIG_1")]
  public static extern void CCELFileData_SetIntensity__SWIG_1(HandleRef jarg1, int jarg2, int jarg3, float jarg4);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_SetMargin")]
  public static extern void CCELFileData_SetMargin(HandleRef jarg1, int jarg2);

  /// <summary>
  /// The bool flag is marshaled as a 4-byte BOOL after the one int.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_SetMask__SWIG_0")]
  public static extern void CCELFileData_SetMask__SWIG_0(HandleRef jarg1, int jarg2, bool jarg3);

  /// <summary>
  /// Two-int form of the mask setter; the flag follows both ints.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_SetMask__SWIG_1")]
  public static extern void CCELFileData_SetMask__SWIG_1(HandleRef jarg1, int jarg2, int jarg3, bool jarg4);

  /// <summary>
  /// Same argument layout as CCELFileData_SetMask__SWIG_0: one int and a flag.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_SetOutlier__SWIG_0")]
  public static extern void CCELFileData_SetOutlier__SWIG_0(HandleRef jarg1, int jarg2, bool jarg3);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_SetOutlier__SWIG_1")]
  public static extern void CCELFileData_SetOutlier__SWIG_1(HandleRef jarg1, int jarg2, int jarg3, bool jarg4);

  /// <summary>
  /// Takes a short, so values above 32,767 cannot be passed without first being cast into the
  /// negative range.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_SetPixels__SWIG_0")]
  public static extern void CCELFileData_SetPixels__SWIG_0(HandleRef jarg1, int jarg2, short jarg3);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_SetPixels__SWIG_1")]
  public static extern void CCELFileData_SetPixels__SWIG_1(HandleRef jarg1, int jarg2, int jarg3, short jarg4);

  /// <summary>
  /// One-int setter for the float read by CCELFileData_GetStdv__SWIG_0.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_SetStdv__SWIG_0")]
  public static extern void CCELFileData_SetStdv__SWIG_0(HandleRef jarg1, int jarg2, float jarg3);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_SetStdv__SWIG_1")]
  public static extern void CCELFileData_SetStdv__SWIG_1(HandleRef jarg1, int jarg2, int jarg3, float jarg4);

  /// <summary>
  /// Here __SWIG_0 takes two ints and __SWIG_1 one, the reverse of CCELFileData_SetCellEntry's
  /// numbering.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_SetTranscriptomeCellEntry__SWIG_0")]
  public static extern void CCELFileData_SetTranscriptomeCellEntry__SWIG_0(HandleRef jarg1, int jarg2, int jarg3, HandleRef jarg4);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_SetTranscriptomeCellEntry__SWIG_1")]
  public static extern void CCELFileData_SetTranscriptomeCellEntry__SWIG_1(HandleRef jarg1, int jarg2, HandleRef jarg3);

  /// <summary>
  /// Instance form: needs the object handle plus two ints.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_XYToIndex__SWIG_0")]
  public static extern int CCELFileData_XYToIndex__SWIG_0(HandleRef jarg1, int jarg2, int jarg3);

  /// <summary>
  /// Takes no HandleRef, only four ints, so it can be called without any native object; all its
  /// inputs are plain values.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileData_XYToIndex__SWIG_1")]
  public static extern int CCELFileData_XYToIndex__SWIG_1(int jarg1, int jarg2, int jarg3, int jarg4);

  /// <summary>
  /// This form passes the two values as native objects by HandleRef instead of managed strings; the
  /// next form accepts managed strings.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_AddAlgorithmParameter__SWIG_0")]
  public static extern void CCELFileHeaderData_AddAlgorithmParameter__SWIG_0(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  /// <summary>
  /// String form of the header's parameter adder; both strings are marshaled as temporary
  /// single-byte copies.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_AddAlgorithmParameter__SWIG_1")]
  public static extern void CCELFileHeaderData_AddAlgorithmParameter__SWIG_1(HandleRef jarg1, string jarg2, string jarg3);

  /// <summary>
  /// Takes a string to add to the header; the managed string is copied, so later changes to it do
  /// not reach native memory.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_AppendHeader")]
  public static extern void CCELFileHeaderData_AppendHeader(HandleRef jarg1, string jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_Clear")]
  public static extern void CCELFileHeaderData_Clear(HandleRef jarg1);

  /// <summary>
  /// Void, handle-only; pairs with CCELFileHeaderData_IncrementMasked, and the result is read back
  /// through CCELFileHeaderData_GetMasked.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_DecrementMasked")]
  public static extern void CCELFileHeaderData_DecrementMasked(HandleRef jarg1);

  /// <summary>
  /// Pairs with CCELFileHeaderData_IncrementOutliers; the result is read back through
  /// CCELFileHeaderData_GetOutliers.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_DecrementOutliers")]
  public static extern void CCELFileHeaderData_DecrementOutliers(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_GetAlg")]
  public static extern string CCELFileHeaderData_GetAlg(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_GetAlgorithmParameter")]
  public static extern string CCELFileHeaderData_GetAlgorithmParameter(HandleRef jarg1, string jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_GetAlgorithmParameterTag")]
  public static extern string CCELFileHeaderData_GetAlgorithmParameterTag(HandleRef jarg1, int jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_GetAlgorithmParameters")]
  public static extern string CCELFileHeaderData_GetAlgorithmParameters(HandleRef jarg1);

  /// <summary>
  /// The header's getters return signed ints for cells, columns and rows, while masked and outlier
  /// counts come back as uint.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_GetCells")]
  public static extern int CCELFileHeaderData_GetCells(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_GetChipType")]
  public static extern string CCELFileHeaderData_GetChipType(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_GetCols")]
  public static extern int CCELFileHeaderData_GetCols(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_GetDatHeader")]
  public static extern string CCELFileHeaderData_GetDatHeader(HandleRef jarg1);

  /// <summary>
  /// Returns a raw pointer, unlike the file-level CCELFileData_GetHeaderString, which returns a
  /// marshaled string.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_GetGridCorners")]
  public static extern IntPtr CCELFileHeaderData_GetGridCorners(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_GetHeader")]
  public static extern string CCELFileHeaderData_GetHeader(HandleRef jarg1);

  /// <summary>
  /// The magic value is passed as a plain int; it is not decoded here.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_GetMagic")]
  public static extern int CCELFileHeaderData_GetMagic(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_GetMargin")]
  public static extern int CCELFileHeaderData_GetMargin(HandleRef jarg1);

  /// <summary>
  /// Unsigned count, settable through CCELFileHeaderData_SetMasked, which also takes uint.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_GetMasked")]
  public static extern uint CCELFileHeaderData_GetMasked(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_GetNumberAlgorithmParameters")]
  public static extern int CCELFileHeaderData_GetNumberAlgorithmParameters(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_GetOutliers")]
  public static extern uint CCELFileHeaderData_GetOutliers(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_GetParams")]
  public static extern string CCELFileHeaderData_GetParams(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_GetRows")]
  public static extern int CCELFileHeaderData_GetRows(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_GetVersion")]
  public static extern int CCELFileHeaderData_GetVersion(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_IncrementMasked")]
  public static extern void CCELFileHeaderData_IncrementMasked(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_IncrementOutliers")]
  public static extern void CCELFileHeaderData_IncrementOutliers(HandleRef jarg1);

  /// <summary>
  /// The four Parse entries take only the header handle and return nothing, so each works purely on
  /// state already held by the native header object.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_ParseAlgorithmParameters")]
  public static extern void CCELFileHeaderData_ParseAlgorithmParameters(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_ParseChipType")]
  public static extern void CCELFileHeaderData_ParseChipType(HandleRef jarg1);

  /// <summary>
  /// Handle-only like the other Parse entries; results are read back through
  /// CCELFileHeaderData_GetGridCorners.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_ParseCorners")]
  public static extern void CCELFileHeaderData_ParseCorners(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_ParseDatHeader")]
  public static extern void CCELFileHeaderData_ParseDatHeader(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_SetAlg")]
  public static extern void CCELFileHeaderData_SetAlg(HandleRef jarg1, string jarg2);

  /// <summary>
  /// Takes two strings, the same shape as the string form of
  /// CCELFileHeaderData_AddAlgorithmParameter, but bound to a different symbol.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_SetAlgorithmParameter")]
  public static extern void CCELFileHeaderData_SetAlgorithmParameter(HandleRef jarg1, string jarg2, string jarg3);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_SetCells")]
  public static extern void CCELFileHeaderData_SetCells(HandleRef jarg1, int jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_SetChipType")]
  public static extern void CCELFileHeaderData_SetChipType(HandleRef jarg1, string jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_SetCols")]
  public static extern void CCELFileHeaderData_SetCols(HandleRef jarg1, int jarg2);

  /// <summary>
  /// Handle-only form of SetDatHeader; the __SWIG_1 form below also takes a string.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_SetDatHeader__SWIG_0")]
  public static extern void CCELFileHeaderData_SetDatHeader__SWIG_0(HandleRef jarg1);

  /// <summary>
  /// String form of SetDatHeader; the text is copied to a temporary single-byte buffer for the
  /// call.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_SetDatHeader__SWIG_1")]
  public static extern void CCELFileHeaderData_SetDatHeader__SWIG_1(HandleRef jarg1, string jarg2);

  /// <summary>
  /// Takes a corners object by HandleRef, matching CCELFileData_SetGridCorners at the file level.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_SetGridCorners")]
  public static extern void CCELFileHeaderData_SetGridCorners(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_SetHeader")]
  public static extern void CCELFileHeaderData_SetHeader(HandleRef jarg1, string jarg2);

  /// <summary>
  /// Takes a plain int; the value set here is what CCELFileHeaderData_GetMagic returns.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_SetMagic")]
  public static extern void CCELFileHeaderData_SetMagic(HandleRef jarg1, int jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_SetMargin")]
  public static extern void CCELFileHeaderData_SetMargin(HandleRef jarg1, int jarg2);

  /// <summary>
  /// Both count setters take uint, so negative C# ints must be cast, and -1 would arrive as
  /// 4,294,967,295.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_SetMasked")]
  public static extern void CCELFileHeaderData_SetMasked(HandleRef jarg1, uint jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_SetOutliers")]
  public static extern void CCELFileHeaderData_SetOutliers(HandleRef jarg1, uint jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_SetParams")]
  public static extern void CCELFileHeaderData_SetParams(HandleRef jarg1, string jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_SetRows")]
  public static extern void CCELFileHeaderData_SetRows(HandleRef jarg1, int jarg2);

  /// <summary>
  /// Signed int version, unlike FileHeader_GetVersion, which returns a byte.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCELFileHeaderData_SetVersion")]
  public static extern void CCELFileHeaderData_SetVersion(HandleRef jarg1, int jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCHPFileData_Clear")]
  public static extern void CCHPFileData_Clear(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCHPFileData_Exists")]
  public static extern bool CCHPFileData_Exists(HandleRef jarg1);

  /// <summary>
  /// Takes an int position and returns a raw pointer; the genotyping and universal getters share
  /// this shape, while the resequencing getter takes no position.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCHPFileData_GetExpressionResults")]
  public static extern IntPtr CCHPFileData_GetExpressionResults(HandleRef jarg1, int jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCHPFileData_GetError")]
  public static extern string CCHPFileData_GetError(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCHPFileData_GetFileName")]
  public static extern string CCHPFileData_GetFileName(HandleRef jarg1);

  /// <summary>
  /// Same shape as CCHPFileData_GetExpressionResults: handle plus int in, raw pointer out.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCHPFileData_GetGenotypingResults")]
  public static extern IntPtr CCHPFileData_GetGenotypingResults(HandleRef jarg1, int jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCHPFileData_GetHeader")]
  public static extern IntPtr CCHPFileData_GetHeader(HandleRef jarg1);

  /// <summary>
  /// Takes no position, so it returns a single pointer for the whole file rather than one per
  /// entry.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCHPFileData_GetResequencingResults")]
  public static extern IntPtr CCHPFileData_GetResequencingResults(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCHPFileData_GetUniversalResults")]
  public static extern IntPtr CCHPFileData_GetUniversalResults(HandleRef jarg1, int jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCHPFileData_IsXDACompatibleFile")]
  public static extern bool CCHPFileData_IsXDACompatibleFile(HandleRef jarg1);

  /// <summary>
  /// The CCHP read entries return a BOOL each; CCHPFileData_Read and CCHPFileData_ReadHeader are
  /// separate symbols.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCHPFileData_Read")]
  public static extern bool CCHPFileData_Read(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCHPFileData_ReadHeader")]
  public static extern bool CCHPFileData_ReadHeader(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CCHPFileData_SetFileName")]
  public static extern void CCHPFileData_SetFileName(HandleRef jarg1, string jarg2);

  /// <summary>
  /// Takes two handles and returns a raw pointer; the managed side gets no information about which
  /// object that pointer refers to.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CHPGenotypeEntry_CHPGenotypeEntry_assign")]
  public static extern IntPtr CHPGenotypeEntry_CHPGenotypeEntry_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CHPGenotypeEntry_Clear")]
  public static extern void CHPGenotypeEntry_Clear(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CHPGenotypeEntry_GetAACall")]
  public static extern float CHPGenotypeEntry_GetAACall(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CHPGenotypeEntry_GetABCall")]
  public static extern float CHPGenotypeEntry_GetABCall(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CHPGenotypeEntry_GetBBCall")]
  public static extern float CHPGenotypeEntry_GetBBCall(HandleRef jarg1);

  /// <summary>
  /// The call value is a byte, so in C# it ranges from 0 to 255; the setter
  /// CCHPGenotypeEntry_SetCall takes the same type.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CHPGenotypeEntry_GetCall")]
  public static extern byte CHPGenotypeEntry_GetCall(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CHPGenotypeEntry_GetConfidence")]
  public static extern float CHPGenotypeEntry_GetConfidence(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CHPGenotypeEntry_GetNoCall")]
  public static extern float CHPGenotypeEntry_GetNoCall(HandleRef jarg1);

  /// <summary>
  /// Returns a raw pointer rather than a marshaled string, unlike CCDFFileData_GetProbeSetName, so
  /// the caller must wrap the result before reading any text.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CHPGenotypeEntry_GetProbeSetName")]
  public static extern IntPtr CHPGenotypeEntry_GetProbeSetName(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CHPGenotypeEntry_GetRAS1")]
  public static extern float CHPGenotypeEntry_GetRAS1(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CHPGenotypeEntry_GetRAS2")]
  public static extern float CHPGenotypeEntry_GetRAS2(HandleRef jarg1);

  /// <summary>
  /// The float setters here mirror the seven float getters one for one, each taking a single float
  /// by value after the handle.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CHPGenotypeEntry_SetAACall")]
  public static extern void CHPGenotypeEntry_SetAACall(HandleRef jarg1, float jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CHPGenotypeEntry_SetABCall")]
  public static extern void CHPGenotypeEntry_SetABCall(HandleRef jarg1, float jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CHPGenotypeEntry_SetBBCall")]
  public static extern void CHPGenotypeEntry_SetBBCall(HandleRef jarg1, float jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CHPGenotypeEntry_SetCall")]
  public static extern void CHPGenotypeEntry_SetCall(HandleRef jarg1, byte jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CHPGenotypeEntry_SetConfidence")]
  public static extern void CHPGenotypeEntry_SetConfidence(HandleRef jarg1, float jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CHPGenotypeEntry_SetNoCall")]
  public static extern void CHPGenotypeEntry_SetNoCall(HandleRef jarg1, float jarg2);

  /// <summary>
  /// Takes the name as a native object by HandleRef, matching the IntPtr its getter returns.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CHPGenotypeEntry_SetProbeSetName")]
  public static extern void CHPGenotypeEntry_SetProbeSetName(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CHPGenotypeEntry_SetRAS1")]
  public static extern void CHPGenotypeEntry_SetRAS1(HandleRef jarg1, float jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CHPGenotypeEntry_SetRAS2")]
  public static extern void CHPGenotypeEntry_SetRAS2(HandleRef jarg1, float jarg2);

  /// <summary>
  /// Same shape as CHPGenotypeEntry_CHPGenotypeEntry_assign: target and source handles in, raw
  /// pointer out.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CHPUniversalEntry_CHPUniversalEntry_assign")]
  public static extern IntPtr CHPUniversalEntry_CHPUniversalEntry_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CHPUniversalEntry_Clear")]
  public static extern void CHPUniversalEntry_Clear(HandleRef jarg1);

  /// <summary>
  /// Background is the only float field exposed for this entry type; its setter follows.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CHPUniversalEntry_GetBackground")]
  public static extern float CHPUniversalEntry_GetBackground(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CHPUniversalEntry_SetBackground")]
  public static extern void CHPUniversalEntry_SetBackground(HandleRef jarg1, float jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CMSKFileData_Clear")]
  public static extern void CMSKFileData_Clear(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CMSKFileData_Exists")]
  public static extern bool CMSKFileData_Exists(HandleRef jarg1);

  /// <summary>
  /// Returns a marshaled string copied into managed memory.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CMSKFileData_GetArrayType")]
  public static extern string CMSKFileData_GetArrayType(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CMSKFileData_GetError")]
  public static extern string CMSKFileData_GetError(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CMSKFileData_GetFileName")]
  public static extern string CMSKFileData_GetFileName(HandleRef jarg1);

  /// <summary>
  /// The void return means both extra HandleRef arguments must refer to existing native objects for
  /// the call to fill; passing the same handle twice is not prevented by the signature.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CMSKFileData_GetProbeSetIndiciesIterators")]
  public static extern void CMSKFileData_GetProbeSetIndiciesIterators(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  /// <summary>
  /// Returns a signed int count, paired with the iterator call above.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CMSKFileData_GetProbeSetIndiciesListCount")]
  public static extern int CMSKFileData_GetProbeSetIndiciesListCount(HandleRef jarg1);

  /// <summary>
  /// Same three-handle shape as CMSKFileData_GetProbeSetIndiciesIterators, for the other list; its
  /// count comes from CMSKFileData_GetProbeSetListCount.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CMSKFileData_GetProbeSetIterators")]
  public static extern void CMSKFileData_GetProbeSetIterators(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CMSKFileData_GetProbeSetListCount")]
  public static extern int CMSKFileData_GetProbeSetListCount(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CMSKFileData_Read")]
  public static extern bool CMSKFileData_Read(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CMSKFileData_SetFileName")]
  public static extern void CMSKFileData_SetFileName(HandleRef jarg1, string jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CPSIFileData_Clear")]
  public static extern void CPSIFileData_Clear(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CPSIFileData_Exists")]
  public static extern bool CPSIFileData_Exists(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CPSIFileData_GetFileName")]
  public static extern string CPSIFileData_GetFileName(HandleRef jarg1);

  /// <summary>
  /// Takes an int position and returns an int, so one call is needed per probe set;
  /// CPSIFileData_GetProbeSetCount gives the count of positions.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CPSIFileData_GetProbePairs")]
  public static extern int CPSIFileData_GetProbePairs(HandleRef jarg1, int jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CPSIFileData_GetProbeSetCount")]
  public static extern int CPSIFileData_GetProbeSetCount(HandleRef jarg1);

  /// <summary>
  /// Int position in, marshaled string out; unlike CHPGenotypeEntry_GetProbeSetName, this returns
  /// text directly.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CPSIFileData_GetProbeSetName")]
  public static extern string CPSIFileData_GetProbeSetName(HandleRef jarg1, int jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CPSIFileData_Read")]
  public static extern bool CPSIFileData_Read(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CPSIFileData_SetFileName")]
  public static extern void CPSIFileData_SetFileName(HandleRef jarg1, string jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CResequencingResults_Clear")]
  public static extern void CResequencingResults_Clear(HandleRef jarg1);

  /// <summary>
  /// With the default character set a char return is read as a single byte and widened to a UTF-16
  /// char, so only single-byte values come through.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CResequencingResults_GetCalledBase")]
  public static extern char CResequencingResults_GetCalledBase(HandleRef jarg1, int jarg2);

  /// <summary>
  /// Returns a raw pointer; its element count comes separately from
  /// CResequencingResults_GetCalledBasesSize, and any copy into managed memory must rely on that
  /// count.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CResequencingResults_GetCalledBases")]
  public static extern IntPtr CResequencingResults_GetCalledBases(HandleRef jarg1);

  /// <summary>
  /// Signed int size paired with the pointer from CResequencingResults_GetCalledBases.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CResequencingResults_GetCalledBasesSize")]
  public static extern int CResequencingResults_GetCalledBasesSize(HandleRef jarg1);

  /// <summary>
  /// Int position in, raw pointer out; the pointer must be wrapped before its fields can be read.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CResequencingResults_GetForceCall")]
  public static extern IntPtr CResequencingResults_GetForceCall(HandleRef jarg1, int jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CResequencingResults_GetForceCalls")]
  public static extern IntPtr CResequencingResults_GetForceCalls(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CResequencingResults_GetForceCallsSize")]
  public static extern int CResequencingResults_GetForceCallsSize(HandleRef jarg1);

  /// <summary>
  /// Same shape as CResequencingResults_GetForceCall.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CResequencingResults_GetOrigCall")]
  public static extern IntPtr CResequencingResults_GetOrigCall(HandleRef jarg1, int jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CResequencingResults_GetOrigCalls")]
  public static extern IntPtr CResequencingResults_GetOrigCalls(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CResequencingResults_GetOrigCallsSize")]
  public static extern int CResequencingResults_GetOrigCallsSize(HandleRef jarg1);

  /// <summary>
  /// Float value at an int position; the full list's pointer and size come from
  /// CResequencingResults_GetScores and CResequencingResults_GetScoresSize.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CResequencingResults_GetScore")]
  public static extern float CResequencingResults_GetScore(HandleRef jarg1, int jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CResequencingResults_GetScores")]
  public static extern IntPtr CResequencingResults_GetScores(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CResequencingResults_GetScoresSize")]
  public static extern int CResequencingResults_GetScoresSize(HandleRef jarg1);

  /// <summary>
  /// Takes the new size as an int; the matching getters report the size that results.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CResequencingResults_ResizeCalledBases")]
  public static extern void CResequencingResults_ResizeCalledBases(HandleRef jarg1, int jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CResequencingResults_ResizeForceCalls")]
  public static extern void CResequencingResults_ResizeForceCalls(HandleRef jarg1, int jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CResequencingResults_ResizeOrigCalls")]
  public static extern void CResequencingResults_ResizeOrigCalls(HandleRef jarg1, int jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CResequencingResults_ResizeScores")]
  public static extern void CResequencingResults_ResizeScores(HandleRef jarg1, int jarg2);

  /// <summary>
  /// The char is narrowed to one byte by the default character set, so a character with no mapping
  /// in the current ANSI code page does not come through unchanged.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CResequencingResults_SetCalledBase")]
  public static extern void CResequencingResults_SetCalledBase(HandleRef jarg1, int jarg2, char jarg3);

  /// <summary>
  /// Passes the call object by HandleRef after the int position; it must be a live native object.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CResequencingResults_SetForceCall")]
  public static extern void CResequencingResults_SetForceCall(HandleRef jarg1, int jarg2, HandleRef jarg3);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CResequencingResults_SetOrigCall")]
  public static extern void CResequencingResults_SetOrigCall(HandleRef jarg1, int jarg2, HandleRef jarg3);

  /// <summary>
  /// Int position then float value, mirroring CResequencingResults_GetScore.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CResequencingResults_SetScore")]
  public static extern void CResequencingResults_SetScore(HandleRef jarg1, int jarg2, float jarg3);

  /// <summary>
  /// Target and source handles in, raw pointer out, like the other assign entries.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CUniversalProbeSetResults_CUniversalProbeSetResults_assign")]
  public static extern IntPtr CUniversalProbeSetResults_CUniversalProbeSetResults_assign(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CUniversalProbeSetResults_GetBackground")]
  public static extern float CUniversalProbeSetResults_GetBackground(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_CUniversalProbeSetResults_SetBackground")]
  public static extern void CUniversalProbeSetResults_SetBackground(HandleRef jarg1, float jarg2);

  /// <summary>
  /// Three handles in and a uint out; the unsigned result carries values up to 4,294,967,295
  /// unchanged.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataGroupHeaderReader_Read")]
  public static extern uint DataGroupHeaderReader_Read(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  /// <summary>
  /// Same three handles as DataGroupHeaderReader_Read plus a uint passed by value.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataGroupHeaderReader_ReadAll")]
  public static extern void DataGroupHeaderReader_ReadAll(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, uint jarg4);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataGroupHeaderReader_ReadAllMinimumInfo")]
  public static extern void DataGroupHeaderReader_ReadAllMinimumInfo(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3, uint jarg4);

  /// <summary>
  /// Same shape as DataGroupHeaderReader_Read but a different symbol.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataGroupHeaderReader_ReadHeader")]
  public static extern uint DataGroupHeaderReader_ReadHeader(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataGroupHeaderReader_ReadMinimumInfo")]
  public static extern uint DataGroupHeaderReader_ReadMinimumInfo(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  /// <summary>
  /// Takes the data set header to add by HandleRef; it must be a live native object.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataGroupHeader_AddDataSetHdr")]
  public static extern void DataGroupHeader_AddDataSetHdr(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataGroupHeader_Clear")]
  public static extern void DataGroupHeader_Clear(HandleRef jarg1);

  /// <summary>
  /// The lookup key is passed as a native object by HandleRef, not as a managed string, and the
  /// result is a raw pointer.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataGroupHeader_FindDataSetHeader")]
  public static extern IntPtr DataGroupHeader_FindDataSetHeader(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// DataGroupHeader_GetDataSet and DataGroupHeader_GetDataSetConst share a managed signature but
  /// bind different native symbols.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataGroupHeader_GetDataSet")]
  public static extern IntPtr DataGroupHeader_GetDataSet(HandleRef jarg1, int jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataGroupHeader_GetDataSetCnt")]
  public static extern int DataGroupHeader_GetDataSetCnt(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataGroupHeader_GetDataSetConst")]
  public static extern IntPtr DataGroupHeader_GetDataSetConst(HandleRef jarg1, int jarg2);

  /// <summary>
  /// Void with two extra handles, like the CMSK iterator calls; both handles must name native
  /// objects the call can fill.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataGroupHeader_GetDataSetIterators")]
  public static extern void DataGroupHeader_GetDataSetIterators(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  /// <summary>
  /// File positions here are uint, so offsets above int.MaxValue are representable; the setter
  /// DataGroupHeader_SetDataSetPos takes the same type.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataGroupHeader_GetDataSetPos")]
  public static extern uint DataGroupHeader_GetDataSetPos(HandleRef jarg1);

  /// <summary>
  /// Returns the name as a raw pointer; DataGroupHeader_SetName takes the name by HandleRef.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataGroupHeader_GetName")]
  public static extern IntPtr DataGroupHeader_GetName(HandleRef jarg1);

  /// <summary>
  /// Unsigned position read back from the value set through DataGroupHeader_SetNextCubePos.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataGroupHeader_GetNextCubePos")]
  public static extern uint DataGroupHeader_GetNextCubePos(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataGroupHeader_SetDataSetPos")]
  public static extern void DataGroupHeader_SetDataSetPos(HandleRef jarg1, uint jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataGroupHeader_SetName")]
  public static extern void DataGroupHeader_SetName(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataGroupHeader_SetNextCubePos")]
  public static extern void DataGroupHeader_SetNextCubePos(HandleRef jarg1, uint jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataGroupReader_GetDataGroupName")]
  public static extern IntPtr DataGroupReader_GetDataGroupName(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataGroupReader_GetDataSetCnt")]
  public static extern int DataGroupReader_GetDataSetCnt(HandleRef jarg1);

  /// <summary>
  /// Two forms select a data set reader: by int position here, by a native object passed as
  /// HandleRef in __SWIG_1.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataGroupReader_GetDataSetReader__SWIG_0")]
  public static extern IntPtr DataGroupReader_GetDataSetReader__SWIG_0(HandleRef jarg1, int jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataGroupReader_GetDataSetReader__SWIG_1")]
  public static extern IntPtr DataGroupReader_GetDataSetReader__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// Selects a data set by uint position; the __SWIG_1 form selects by a native object instead.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataGroup_DataSet__SWIG_0")]
  public static extern IntPtr DataGroup_DataSet__SWIG_0(HandleRef jarg1, uint jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataGroup_DataSet__SWIG_1")]
  public static extern IntPtr DataGroup_DataSet__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// Returns a raw pointer; DataSet_Header is a separate symbol with the same shape.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataGroup_Header")]
  public static extern IntPtr DataGroup_Header(HandleRef jarg1);

  /// <summary>
  /// The ASCII and Unicode column adders take an int argument; the fixed-width adders below take
  /// only the header handle.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetHeader_AddAsciiColumnType")]
  public static extern void DataSetHeader_AddAsciiColumnType(HandleRef jarg1, int jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetHeader_AddByteColumnType")]
  public static extern void DataSetHeader_AddByteColumnType(HandleRef jarg1);

  /// <summary>
  /// Takes a column type object by HandleRef instead of choosing a fixed type.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetHeader_AddColumnType")]
  public static extern void DataSetHeader_AddColumnType(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetHeader_AddFloatColumnType")]
  public static extern void DataSetHeader_AddFloatColumnType(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetHeader_AddIntColumnType")]
  public static extern void DataSetHeader_AddIntColumnType(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetHeader_AddNameValParam")]
  public static extern void DataSetHeader_AddNameValParam(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetHeader_AddShortColumnType")]
  public static extern void DataSetHeader_AddShortColumnType(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetHeader_AddUByteColumnType")]
  public static extern void DataSetHeader_AddUByteColumnType(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetHeader_AddUIntColumnType")]
  public static extern void DataSetHeader_AddUIntColumnType(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetHeader_AddUShortColumnType")]
  public static extern void DataSetHeader_AddUShortColumnType(HandleRef jarg1);

  /// <summary>
  /// Takes an int like DataSetHeader_AddAsciiColumnType; both are separate symbols.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetHeader_AddUnicodeColumnType")]
  public static extern void DataSetHeader_AddUnicodeColumnType(HandleRef jarg1, int jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetHeader_Clear")]
  public static extern void DataSetHeader_Clear(HandleRef jarg1);

  /// <summary>
  /// Two handles in besides the header, bool out by the 4-byte BOOL rule; whatever the call finds
  /// can only reach the caller through those handles.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetHeader_FindNameValParam")]
  public static extern bool DataSetHeader_FindNameValParam(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetHeader_GetColumnCnt")]
  public static extern int DataSetHeader_GetColumnCnt(HandleRef jarg1);

  /// <summary>
  /// Int position in, raw pointer out; valid positions are counted by DataSetHeader_GetColumnCnt.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetHeader_GetColumnType")]
  public static extern IntPtr DataSetHeader_GetColumnType(HandleRef jarg1, int jarg2);

  /// <summary>
  /// Signed int sizes, unlike the uint file positions next to them.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetHeader_GetDataSize")]
  public static extern int DataSetHeader_GetDataSize(HandleRef jarg1);

  /// <summary>
  /// Unsigned file position, read back from DataSetHeader_SetDataStartFilePos.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetHeader_GetDataStartFilePos")]
  public static extern uint DataSetHeader_GetDataStartFilePos(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetHeader_GetHeaderStartFilePos")]
  public static extern uint DataSetHeader_GetHeaderStartFilePos(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetHeader_GetName")]
  public static extern IntPtr DataSetHeader_GetName(HandleRef jarg1);

  /// <summary>
  /// Void with two extra handles, the same iterator shape used by other headers here.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetHeader_GetNameValIterators")]
  public static extern void DataSetHeader_GetNameValIterators(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetHeader_GetNameValParamCnt")]
  public static extern int DataSetHeader_GetNameValParamCnt(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetHeader_GetRowCnt")]
  public static extern int DataSetHeader_GetRowCnt(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetHeader_GetRowSize")]
  public static extern int DataSetHeader_GetRowSize(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetHeader_SetDataStartFilePos")]
  public static extern void DataSetHeader_SetDataStartFilePos(HandleRef jarg1, uint jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetHeader_SetHeaderStartFilePos")]
  public static extern void DataSetHeader_SetHeaderStartFilePos(HandleRef jarg1, uint jarg2);

  /// <summary>
  /// Takes the name as a native object by HandleRef, matching the raw pointer DataSetHeader_GetName
  /// returns.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetHeader_SetName")]
  public static extern void DataSetHeader_SetName(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// Sets the row count as a signed int; DataSetHeader_GetRowCnt reads it back.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetHeader_SetRowCnt")]
  public static extern void DataSetHeader_SetRowCnt(HandleRef jarg1, int jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetReader_GetDataSetHeader")]
  public static extern IntPtr DataSetReader_GetDataSetHeader(HandleRef jarg1);

  /// <summary>
  /// Returns the name as a raw pointer.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetReader_GetDataSetName")]
  public static extern IntPtr DataSetReader_GetDataSetName(HandleRef jarg1);

  /// <summary>
  /// The nine Read forms, __SWIG_0 through __SWIG_8, share the same managed shape of two handles. A
  /// HandleRef carries no type, so passing the wrong kind of object to one of them is not caught on
  /// the managed side.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetReader_Read__SWIG_0")]
  public static extern void DataSetReader_Read__SWIG_0(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetReader_Read__SWIG_1")]
  public static extern void DataSetReader_Read__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetReader_Read__SWIG_2")]
  public static extern void DataSetReader_Read__SWIG_2(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetReader_Read__SWIG_3")]
  public static extern void DataSetReader_Read__SWIG_3(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetReader_Read__SWIG_4")]
  public static extern void DataSetReader_Read__SWIG_4(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetReader_Read__SWIG_5")]
  public static extern void DataSetReader_Read__SWIG_5(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetReader_Read__SWIG_6")]
  public static extern void DataSetReader_Read__SWIG_6(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetReader_Read__SWIG_7")]
  public static extern void DataSetReader_Read__SWIG_7(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSetReader_Read__SWIG_8")]
  public static extern void DataSetReader_Read__SWIG_8(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// Signed int row width, separate from DataSet_Cols and DataSet_Rows.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_BytesPerRow")]
  public static extern int DataSet_BytesPerRow(HandleRef jarg1);

  /// <summary>
  /// Takes three ints and returns nothing, so any problem it detects cannot surface through a
  /// return value.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_CheckRowColumnAndType")]
  public static extern void DataSet_CheckRowColumnAndType(HandleRef jarg1, int jarg2, int jarg3, int jarg4);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_Close")]
  public static extern void DataSet_Close(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_Cols")]
  public static extern int DataSet_Cols(HandleRef jarg1);

  /// <summary>
  /// Takes only the data set handle and returns nothing; delete_DataSet is a separate symbol with
  /// the same shape.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_Delete")]
  public static extern void DataSet_Delete(HandleRef jarg1);

  /// <summary>
  /// Nine GetDataRaw forms all take three ints after the handle and return an int; they differ only
  /// in the last argument and the native symbol bound.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_GetDataRaw__SWIG_0")]
  public static extern int DataSet_GetDataRaw__SWIG_0(HandleRef jarg1, int jarg2, int jarg3, int jarg4, HandleRef jarg5);

  /// <summary>
  /// Only this form takes a managed string as its last argument; every other GetDataRaw form takes
  /// a HandleRef there.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_GetDataRaw__SWIG_1")]
  public static extern int DataSet_GetDataRaw__SWIG_1(HandleRef jarg1, int jarg2, int jarg3, int jarg4, string jarg5);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_GetDataRaw__SWIG_2")]
  public static extern int DataSet_GetDataRaw__SWIG_2(HandleRef jarg1, int jarg2, int jarg3, int jarg4, HandleRef jarg5);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_GetDataRaw__SWIG_3")]
  public static extern int DataSet_GetDataRaw__SWIG_3(HandleRef jarg1, int jarg2, int jarg3, int jarg4, HandleRef jarg5);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_GetDataRaw__SWIG_4")]
  public static extern int DataSet_GetDataRaw__SWIG_4(HandleRef jarg1, int jarg2, int jarg3, int jarg4, HandleRef jarg5);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_GetDataRaw__SWIG_5")]
  public static extern int DataSet_GetDataRaw__SWIG_5(HandleRef jarg1, int jarg2, int jarg3, int jarg4, HandleRef jarg5);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_GetDataRaw__SWIG_6")]
  public static extern int DataSet_GetDataRaw__SWIG_6(HandleRef jarg1, int jarg2, int jarg3, int jarg4, HandleRef jarg5);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_GetDataRaw__SWIG_7")]
  public static extern int DataSet_GetDataRaw__SWIG_7(HandleRef jarg1, int jarg2, int jarg3, int jarg4, HandleRef jarg5);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_GetDataRaw__SWIG_8")]
  public static extern int DataSet_GetDataRaw__SWIG_8(HandleRef jarg1, int jarg2, int jarg3, int jarg4, HandleRef jarg5);

  /// <summary>
  /// The entries are listed by symbol name as text, so __SWIG_10 to __SWIG_17 sit between __SWIG_1
  /// and __SWIG_2. Forms __SWIG_0 to __SWIG_8 take two ints and a handle; __SWIG_9 to __SWIG_17
  /// take three ints and a handle, nine of each.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_GetData__SWIG_0")]
  public static extern void DataSet_GetData__SWIG_0(HandleRef jarg1, int jarg2, int jarg3, HandleRef jarg4);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_GetData__SWIG_1")]
  public static extern void DataSet_GetData__SWIG_1(HandleRef jarg1, int jarg2, int jarg3, HandleRef jarg4);

  /// <summary>
  /// Three-int form; like every GetData form it returns nothing, so results come back through the
  /// last HandleRef.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_GetData__SWIG_10")]
  public static extern void DataSet_GetData__SWIG_10(HandleRef jarg1, int jarg2, int jarg3, int jarg4, HandleRef jarg5);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_GetData__SWIG_11")]
  public static extern void DataSet_GetData__SWIG_11(HandleRef jarg1, int jarg2, int jarg3, int jarg4, HandleRef jarg5);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_GetData__SWIG_12")]
  public static extern void DataSet_GetData__SWIG_12(HandleRef jarg1, int jarg2, int jarg3, int jarg4, HandleRef jarg5);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_GetData__SWIG_13")]
  public static extern void DataSet_GetData__SWIG_13(HandleRef jarg1, int jarg2, int jarg3, int jarg4, HandleRef jarg5);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_GetData__SWIG_14")]
  public static extern void DataSet_GetData__SWIG_14(HandleRef jarg1, int jarg2, int jarg3, int jarg4, HandleRef jarg5);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_GetData__SWIG_15")]
  public static extern void DataSet_GetData__SWIG_15(HandleRef jarg1, int jarg2, int jarg3, int jarg4, HandleRef jarg5);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_GetData__SWIG_16")]
  public static extern void DataSet_GetData__SWIG_16(HandleRef jarg1, int jarg2, int jarg3, int jarg4, HandleRef jarg5);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_GetData__SWIG_17")]
  public static extern void DataSet_GetData__SWIG_17(HandleRef jarg1, int jarg2, int jarg3, int jarg4, HandleRef jarg5);

  /// <summary>
  /// Two-int form, belonging with __SWIG_0 and __SWIG_1 despite its place in the listing.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_GetData__SWIG_2")]
  public static extern void DataSet_GetData__SWIG_2(HandleRef jarg1, int jarg2, int jarg3, HandleRef jarg4);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_GetData__SWIG_3")]
  public static extern void DataSet_GetData__SWIG_3(HandleRef jarg1, int jarg2, int jarg3, HandleRef jarg4);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_GetData__SWIG_4")]
  public static extern void DataSet_GetData__SWIG_4(HandleRef jarg1, int jarg2, int jarg3, HandleRef jarg4);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_GetData__SWIG_5")]
  public static extern void DataSet_GetData__SWIG_5(HandleRef jarg1, int jarg2, int jarg3, HandleRef jarg4);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_GetData__SWIG_6")]
  public static extern void DataSet_GetData__SWIG_6(HandleRef jarg1, int jarg2, int jarg3, HandleRef jarg4);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_GetData__SWIG_7")]
  public static extern void DataSet_GetData__SWIG_7(HandleRef jarg1, int jarg2, int jarg3, HandleRef jarg4);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_GetData__SWIG_8")]
  public static extern void DataSet_GetData__SWIG_8(HandleRef jarg1, int jarg2, int jarg3, HandleRef jarg4);

  /// <summary>
  /// First of the three-int forms; it sits last only because the listing is ordered as text.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_GetData__SWIG_9")]
  public static extern void DataSet_GetData__SWIG_9(HandleRef jarg1, int jarg2, int jarg3, int jarg4, HandleRef jarg5);

  /// <summary>
  /// Returns a raw pointer to a header, the same shape as DataGroup_Header.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_Header")]
  public static extern IntPtr DataSet_Header(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_IsOpen")]
  public static extern bool DataSet_IsOpen(HandleRef jarg1);

  /// <summary>
  /// Bool result from opening; DataSet_IsOpen reports the state afterwards and DataSet_Close pairs
  /// with it.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_Open")]
  public static extern bool DataSet_Open(HandleRef jarg1);

  /// <summary>
  /// Signed int row count; with DataSet_Cols it bounds the int positions given to DataSet_GetData.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DataSet_Rows")]
  public static extern int DataSet_Rows(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DateTime_Clear")]
  public static extern void DateTime_Clear(HandleRef jarg1);

  /// <summary>
  /// __SWIG_0 reads and returns a raw pointer; __SWIG_1 below takes a second handle and returns
  /// nothing.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DateTime_Date__SWIG_0")]
  public static extern IntPtr DateTime_Date__SWIG_0(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DateTime_Date__SWIG_1")]
  public static extern void DateTime_Date__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// Takes no HandleRef at all, so it needs no existing object; it returns a raw pointer.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DateTime_GetCurrentDateTime")]
  public static extern IntPtr DateTime_GetCurrentDateTime();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DateTime_IsUTC")]
  public static extern bool DateTime_IsUTC(HandleRef jarg1);

  /// <summary>
  /// Takes a handle and returns a raw pointer.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DateTime_Parse")]
  public static extern IntPtr DateTime_Parse(HandleRef jarg1);

  /// <summary>
  /// Same getter and setter split as DateTime_Date__SWIG_0 and __SWIG_1.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DateTime_Time__SWIG_0")]
  public static extern IntPtr DateTime_Time__SWIG_0(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DateTime_Time__SWIG_1")]
  public static extern void DateTime_Time__SWIG_1(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// Returns a raw pointer rather than a managed string, unlike System.Object.ToString, so the
  /// caller must wrap the result.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DateTime_ToString")]
  public static extern IntPtr DateTime_ToString(HandleRef jarg1);

  /// <summary>
  /// Returns a raw pointer that the caller must wrap before use.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DttArrayData_Attributes")]
  public static extern IntPtr DttArrayData_Attributes(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DttArrayData_Clear")]
  public static extern void DttArrayData_Clear(HandleRef jarg1);

  /// <summary>
  /// Getter and setter here use managed strings, so values are copied across in both directions.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DttArrayData_GetArrayType")]
  public static extern string DttArrayData_GetArrayType(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DttArrayData_GetExperimentName")]
  public static extern string DttArrayData_GetExperimentName(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DttArrayData_SetArrayType")]
  public static extern void DttArrayData_SetArrayType(HandleRef jarg1, string jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DttArrayData_SetExperimentName")]
  public static extern void DttArrayData_SetExperimentName(HandleRef jarg1, string jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DttArrayFileReader_Exists")]
  public static extern bool DttArrayFileReader_Exists(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DttArrayFileReader_GetFileName")]
  public static extern string DttArrayFileReader_GetFileName(HandleRef jarg1);

  /// <summary>
  /// The data object to fill is passed as the second handle, and the BOOL result reports the
  /// outcome.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DttArrayFileReader_Read")]
  public static extern bool DttArrayFileReader_Read(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_DttArrayFileReader_SetFileName")]
  public static extern void DttArrayFileReader_SetFileName(HandleRef jarg1, string jarg2);

  /// <summary>
  /// Takes two handles; the equals and not-equals forms are separate native symbols, so the managed
  /// side does not derive one from the other.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_FPoint_FPoint_equals")]
  public static extern bool FPoint_FPoint_equals(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_FPoint_FPoint_not_equals")]
  public static extern bool FPoint_FPoint_not_equals(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// This reader's count is uint while FileHeader_GetDataGroupCnt returns a signed int.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_FileHeaderReader_GetDataGroupCnt")]
  public static extern uint FileHeaderReader_GetDataGroupCnt(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_FileHeaderReader_GetFirstDataGroupFilePos")]
  public static extern uint FileHeaderReader_GetFirstDataGroupFilePos(HandleRef jarg1);

  /// <summary>
  /// Void and handle-only; values are read afterwards through FileHeaderReader_GetDataGroupCnt and
  /// FileHeaderReader_GetFirstDataGroupFilePos.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_FileHeaderReader_Read")]
  public static extern void FileHeaderReader_Read(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_FileHeader_AddDataGroupHdr")]
  public static extern void FileHeader_AddDataGroupHdr(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_FileHeader_Clear")]
  public static extern void FileHeader_Clear(HandleRef jarg1);

  /// <summary>
  /// Lookup key passed as a native object by HandleRef, result returned as a raw pointer, like
  /// DataGroupHeader_FindDataSetHeader.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_FileHeader_FindDataGroupHeader")]
  public static extern IntPtr FileHeader_FindDataGroupHeader(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// FileHeader_GetDataGroup and FileHeader_GetDataGroupConst share their managed shape but bind
  /// distinct symbols.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_FileHeader_GetDataGroup")]
  public static extern IntPtr FileHeader_GetDataGroup(HandleRef jarg1, int jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_FileHeader_GetDataGroupCnt")]
  public static extern int FileHeader_GetDataGroupCnt(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_FileHeader_GetDataGroupConst")]
  public static extern IntPtr FileHeader_GetDataGroupConst(HandleRef jarg1, int jarg2);

  /// <summary>
  /// Void with two extra handles; both must name native objects the call can fill.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_FileHeader_GetDataGroupIts")]
  public static extern void FileHeader_GetDataGroupIts(HandleRef jarg1, HandleRef jarg2, HandleRef jarg3);

  /// <summary>
  /// Filename getter and setter use managed strings, copied in each direction.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_FileHeader_GetFilename")]
  public static extern string FileHeader_GetFilename(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_FileHeader_GetFirstDataGroupFilePos")]
  public static extern uint FileHeader_GetFirstDataGroupFilePos(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_FileHeader_GetGenericDataHdr")]
  public static extern IntPtr FileHeader_GetGenericDataHdr(HandleRef jarg1);

  /// <summary>
  /// Magic number and version come back as bytes, from 0 to 255 in C#.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_FileHeader_GetMagicNumber")]
  public static extern byte FileHeader_GetMagicNumber(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_FileHeader_GetNumDataGroups")]
  public static extern int FileHeader_GetNumDataGroups(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_FileHeader_GetVersion")]
  public static extern byte FileHeader_GetVersion(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_FileHeader_SetFilename")]
  public static extern void FileHeader_SetFilename(HandleRef jarg1, string jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_FileHeader_SetFirstDataGroupFilePos")]
  public static extern void FileHeader_SetFirstDataGroupFilePos(HandleRef jarg1, uint jarg2);

  /// <summary>
  /// Takes a header object by HandleRef; its getter FileHeader_GetGenericDataHdr returns a raw
  /// pointer.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_FileHeader_SetGenericDataHdr")]
  public static extern void FileHeader_SetGenericDataHdr(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_FileHeader_SetNumDataGroups")]
  public static extern void FileHeader_SetNumDataGroups(HandleRef jarg1, int jarg2);

  /// <summary>
  /// The FileUtils entries take plain strings and no HandleRef, so they can be called without any
  /// native object; the string is converted to a temporary single-byte copy.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_FileUtils_Exists")]
  public static extern bool FileUtils_Exists(string jarg1);

  /// <summary>
  /// Two strings in, raw pointer out; the result must be wrapped before its contents can be read.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_FileUtils_ListFiles")]
  public static extern IntPtr FileUtils_ListFiles(string jarg1, string jarg2);

  /// <summary>
  /// LockFile and UnlockFile each return a BOOL read by the 4-byte rule.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_FileUtils_LockFile")]
  public static extern bool FileUtils_LockFile(string jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_FileUtils_UnlockFile")]
  public static extern bool FileUtils_UnlockFile(string jarg1);

  /// <summary>
  /// Each delete_ entry takes only the handle of the object it acts on and returns nothing; each
  /// pairs by name with a type created elsewhere in this table.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_BaseCallType")]
  public static extern void delete_BaseCallType(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_CCDFFileData")]
  public static extern void delete_CCDFFileData(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_CCDFFileHeader")]
  public static extern void delete_CCDFFileHeader(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_CCELFileData")]
  public static extern void delete_CCELFileData(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_CCELFileHeaderData")]
  public static extern void delete_CCELFileHeaderData(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_CCHPFileData")]
  public static extern void delete_CCHPFileData(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_CCHPFileHeader")]
  public static extern void delete_CCHPFileHeader(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_CExpressionProbeSetResults")]
  public static extern void delete_CExpressionProbeSetResults(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_CGenotypeProbeSetResults")]
  public static extern void delete_CGenotypeProbeSetResults(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_CHPGenotypeEntry")]
  public static extern void delete_CHPGenotypeEntry(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_CHPUniversalEntry")]
  public static extern void delete_CHPUniversalEntry(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_CMSKFileData")]
  public static extern void delete_CMSKFileData(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_CPSIFileData")]
  public static extern void delete_CPSIFileData(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_CProbeSetResults")]
  public static extern void delete_CProbeSetResults(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_CResequencingResults")]
  public static extern void delete_CResequencingResults(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_CUniversalProbeSetResults")]
  public static extern void delete_CUniversalProbeSetResults(HandleRef jarg1);

  /// <summary>
  /// The exception types also have new_ and delete_ entries, so they are handled as ordinary native
  /// objects through handles, not as thrown managed exceptions.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_CalvinException")]
  public static extern void delete_CalvinException(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_ColumnIndexOutOfBoundsException")]
  public static extern void delete_ColumnIndexOutOfBoundsException(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_ColumnType")]
  public static extern void delete_ColumnType(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_CoordinatePoint")]
  public static extern void delete_CoordinatePoint(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_DataGroup")]
  public static extern void delete_DataGroup(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_DataGroupHeader")]
  public static extern void delete_DataGroupHeader(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_DataGroupHeaderReader")]
  public static extern void delete_DataGroupHeaderReader(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_DataGroupNotFoundException")]
  public static extern void delete_DataGroupNotFoundException(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_DataGroupReader")]
  public static extern void delete_DataGroupReader(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_DataSet")]
  public static extern void delete_DataSet(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_DataSetHeader")]
  public static extern void delete_DataSetHeader(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_DataSetNotFoundException")]
  public static extern void delete_DataSetNotFoundException(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_DataSetNotOpenException")]
  public static extern void delete_DataSetNotOpenException(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_DataSetReader")]
  public static extern void delete_DataSetReader(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_DateTime")]
  public static extern void delete_DateTime(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_DttArrayData")]
  public static extern void delete_DttArrayData(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_DttArrayFileReader")]
  public static extern void delete_DttArrayFileReader(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_FPoint")]
  public static extern void delete_FPoint(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_FileHeader")]
  public static extern void delete_FileHeader(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_FileHeaderReader")]
  public static extern void delete_FileHeaderReader(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_FileNotFoundException")]
  public static extern void delete_FileNotFoundException(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_FileNotOpenException")]
  public static extern void delete_FileNotOpenException(HandleRef jarg1);

  /// <summary>
  /// delete_FileUtils pairs with new_FileUtils, though the FileUtils calls above need no object.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_FileUtils")]
  public static extern void delete_FileUtils(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_FloatColumnType")]
  public static extern void delete_FloatColumnType(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_ForceCallType")]
  public static extern void delete_ForceCallType(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_FormatException")]
  public static extern void delete_FormatException(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_GenericDataHeader")]
  public static extern void delete_GenericDataHeader(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_delete_GridCoordinatesType")]
  public static extern void delete_GridCoordinatesType(HandleRef jarg1);

  /// <summary>
  /// These constants take no arguments and are fetched from the native library at call time rather
  /// than compiled into the managed code.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_get_CCELFileData_CEL_ALL")]
  public static extern int get_CCELFileData_CEL_ALL();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_get_CCELFileData_CEL_DATA")]
  public static extern int get_CCELFileData_CEL_DATA();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_get_CCELFileData_CEL_MASK")]
  public static extern int get_CCELFileData_CEL_MASK();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_get_CCELFileData_CEL_OUTLIER")]
  public static extern int get_CCELFileData_CEL_OUTLIER();

  /// <summary>
  /// Same no-argument int getter as the other CCELFileData constants.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_get_CCELFileData_COMPACT_BCEL")]
  public static extern int get_CCELFileData_COMPACT_BCEL();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_get_CCELFileData_TEXT_CEL")]
  public static extern int get_CCELFileData_TEXT_CEL();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_get_CCELFileData_TRANSCRIPTOME_BCEL")]
  public static extern int get_CCELFileData_TRANSCRIPTOME_BCEL();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_get_CCELFileData_XDA_BCEL")]
  public static extern int get_CCELFileData_XDA_BCEL();

  /// <summary>
  /// Read-only here: no matching setter for this field appears in the table.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_get_CExpressionProbeSetResults_Signal")]
  public static extern float get_CExpressionProbeSetResults_Signal(HandleRef jarg1);

  /// <summary>
  /// Field getters and setters come in get_ and set_ pairs; the setters are listed together near
  /// the end.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_get_CoordinatePoint_x")]
  public static extern int get_CoordinatePoint_x(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_get_CoordinatePoint_y")]
  public static extern int get_CoordinatePoint_y(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_get_FPoint_x")]
  public static extern float get_FPoint_x(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_get_FPoint_y")]
  public static extern float get_FPoint_y(HandleRef jarg1);

  /// <summary>
  /// The char comes back as one byte widened to UTF-16, by the default character set.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_get_ForceCallType_call")]
  public static extern char get_ForceCallType_call(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_get_ForceCallType_position")]
  public static extern int get_ForceCallType_position(HandleRef jarg1);

  /// <summary>
  /// Byte field, from 0 to 255 in C#, set through set_ForceCallType_reason.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_get_ForceCallType_reason")]
  public static extern byte get_ForceCallType_reason(HandleRef jarg1);

  /// <summary>
  /// The new_ entries return a raw pointer to a new native object; the handle a wrapper builds from
  /// it is what every other call here takes as its first argument.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_CCDFFileData")]
  public static extern IntPtr new_CCDFFileData();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_CCELFileData")]
  public static extern IntPtr new_CCELFileData();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_CCELFileHeaderData")]
  public static extern IntPtr new_CCELFileHeaderData();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_CCHPFileData")]
  public static extern IntPtr new_CCHPFileData();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_CHPGenotypeEntry__SWIG_0")]
  public static extern IntPtr new_CHPGenotypeEntry__SWIG_0();

  /// <summary>
  /// Takes one handle, one byte and seven floats, the same count and types as the entry's getters
  /// and setters; all seven floats share one type, so swapping two of them is not caught by the
  /// signature.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_CHPGenotypeEntry__SWIG_1")]
  public static extern IntPtr new_CHPGenotypeEntry__SWIG_1(HandleRef jarg1, byte jarg2, float jarg3, float jarg4, float jarg5, float jarg6, float jarg7, float jarg8, float jarg9);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_CHPUniversalEntry__SWIG_0")]
  public static extern IntPtr new_CHPUniversalEntry__SWIG_0();

  /// <summary>
  /// Its single float matches the one float field, Background, that this entry type exposes.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_CHPUniversalEntry__SWIG_1")]
  public static extern IntPtr new_CHPUniversalEntry__SWIG_1(float jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_CMSKFileData")]
  public static extern IntPtr new_CMSKFileData();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_CPSIFileData")]
  public static extern IntPtr new_CPSIFileData();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_CResequencingResults")]
  public static extern IntPtr new_CResequencingResults();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_CUniversalProbeSetResults")]
  public static extern IntPtr new_CUniversalProbeSetResults();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_ColumnIndexOutOfBoundsException")]
  public static extern IntPtr new_ColumnIndexOutOfBoundsException();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_CoordinatePoint")]
  public static extern IntPtr new_CoordinatePoint();

  /// <summary>
  /// Takes a managed string and two handles; new_DataSet below has the same shape.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_DataGroup")]
  public static extern IntPtr new_DataGroup(string jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_DataGroupHeaderReader")]
  public static extern IntPtr new_DataGroupHeaderReader();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_DataGroupHeader__SWIG_0")]
  public static extern IntPtr new_DataGroupHeader__SWIG_0();

  /// <summary>
  /// The __SWIG_1 form takes a handle to another object; the __SWIG_0 form takes no arguments.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_DataGroupHeader__SWIG_1")]
  public static extern IntPtr new_DataGroupHeader__SWIG_1(HandleRef jarg1);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_DataGroupNotFoundException")]
  public static extern IntPtr new_DataGroupNotFoundException();

  /// <summary>
  /// Takes two handles, like new_DataSetReader and new_FileHeaderReader; both must be live native
  /// objects when the call is made.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_DataGroupReader")]
  public static extern IntPtr new_DataGroupReader(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_DataSet")]
  public static extern IntPtr new_DataSet(string jarg1, HandleRef jarg2, HandleRef jarg3);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_DataSetHeader")]
  public static extern IntPtr new_DataSetHeader();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_DataSetNotFoundException")]
  public static extern IntPtr new_DataSetNotFoundException();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_DataSetNotOpenException")]
  public static extern IntPtr new_DataSetNotOpenException();

  /// <summary>
  /// Two handles in, raw pointer out, like new_DataGroupReader.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_DataSetReader")]
  public static extern IntPtr new_DataSetReader(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_DateTime")]
  public static extern IntPtr new_DateTime();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_DttArrayData")]
  public static extern IntPtr new_DttArrayData();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_DttArrayFileReader")]
  public static extern IntPtr new_DttArrayFileReader();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_FPoint")]
  public static extern IntPtr new_FPoint();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_FileHeader")]
  public static extern IntPtr new_FileHeader();

  /// <summary>
  /// Takes two handles; the reader's data is read back through FileHeaderReader_GetDataGroupCnt and
  /// FileHeaderReader_GetFirstDataGroupFilePos after FileHeaderReader_Read.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_FileHeaderReader")]
  public static extern IntPtr new_FileHeaderReader(HandleRef jarg1, HandleRef jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_FileNotFoundException")]
  public static extern IntPtr new_FileNotFoundException();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_FileNotOpenException")]
  public static extern IntPtr new_FileNotOpenException();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_FileUtils")]
  public static extern IntPtr new_FileUtils();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_FloatColumnType")]
  public static extern IntPtr new_FloatColumnType();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_ForceCallType")]
  public static extern IntPtr new_ForceCallType();

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_new_FormatException")]
  public static extern IntPtr new_FormatException();

  /// <summary>
  /// The set_ entries write one field each, by value, and return nothing; the matching get_ entries
  /// read it back.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_set_CoordinatePoint_x")]
  public static extern void set_CoordinatePoint_x(HandleRef jarg1, int jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_set_CoordinatePoint_y")]
  public static extern void set_CoordinatePoint_y(HandleRef jarg1, int jarg2);

  /// <summary>
  /// Float field setters for the point type, matching get_FPoint_x and get_FPoint_y.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_set_FPoint_x")]
  public static extern void set_FPoint_x(HandleRef jarg1, float jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_set_FPoint_y")]
  public static extern void set_FPoint_y(HandleRef jarg1, float jarg2);

  /// <summary>
  /// The char is narrowed to one byte by the default character set, like
  /// CResequencingResults_SetCalledBase.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_set_ForceCallType_call")]
  public static extern void set_ForceCallType_call(HandleRef jarg1, char jarg2);

  [DllImport("ixmelor_fusion", EntryPoint="CSharp_set_ForceCallType_position")]
  public static extern void set_ForceCallType_position(HandleRef jarg1, int jarg2);

  /// <summary>
  /// Byte field setter; values outside 0 to 255 must be cast down before the call.
  /// </summary>
  [DllImport("ixmelor_fusion", EntryPoint="CSharp_set_ForceCallType_reason")]
  public static extern void set_ForceCallType_reason(HandleRef jarg1, byte jarg2);
}

}
