/*
 * Gives native classes managed wrappers that hold a pointer in a HandleRef plus a flag saying
 * whether the wrapper owns the native object. Dispose locks the instance. When the object is
 * owned, Dispose deletes it once through the delete_ entry named after the class, declared in
 * ixmelor_fusionPINVOKE or affx_fusionPINVOKE depending on the class. It then zeros the handle and
 * suppresses finalization; the base classes' finalizers call the same virtual Dispose. Derived
 * wrappers run their own delete first and then call base.Dispose, which by then sees no ownership
 * and only clears its own handle. getCPtr turns a wrapper, or null, into the handle the native
 * calls take.
 */
namespace com.dalrizo.fusion {

using System;
using System.Runtime.InteropServices;

public partial class CCELFileData : IDisposable {
  /// <summary>
  /// Internal, so only code in this assembly can wrap a raw pointer. cMemoryOwn true means Dispose
  /// deletes the native object; false means the wrapper only borrows it, as with a header handed
  /// out by another wrapper.
  /// </summary>
  internal CCELFileData(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    // HandleRef pairs the pointer with this wrapper, so the wrapper stays reachable until each
    // native call using it returns; without that, the finalizer could delete the object in the
    // middle of a call.
    swigCPtr = new HandleRef(this, cPtr);
  }

  public virtual void Dispose() {
    // Locking the instance makes concurrent Dispose calls run one at a time, so only the first of
    // them sees a non-zero handle.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Cleared before the delete so that, even if the native delete throws, no later Dispose
          // or finalizer deletes this object a second time.
          swigCMemOwn = false;
          ixmelor_fusionPINVOKE.delete_CCELFileData(swigCPtr);
        }
        // With the handle zeroed, every later Dispose does nothing but SuppressFinalize, and any
        // later native call through this wrapper passes a null pointer.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      // Runs on every call, even when the handle was already zero, so an explicitly disposed
      // wrapper is not finalized afterwards.
      GC.SuppressFinalize(this);
    }
  }
}

public partial class CCELFileHeaderData : IDisposable {
  internal CCELFileHeaderData(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Only this path releases the native header; a wrapper built with cMemoryOwn false
          // leaves the native object in place and only clears its handle.
          ixmelor_fusionPINVOKE.delete_CCELFileHeaderData(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public partial class CCHPFileData : IDisposable {
  /// <summary>
  /// Neither assignment touches native code, so wrapping never fails on a bad pointer; a zero
  /// pointer gives a wrapper whose Dispose does nothing.
  /// </summary>
  internal CCHPFileData(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Calls the delete entry named after this class; when copying this pattern for another
          // type, both the entry name and the PINVOKE class must change with it.
          ixmelor_fusionPINVOKE.delete_CCHPFileData(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public partial class CHPGenotypeEntry : IDisposable {
  /// <summary>
  /// The flag is stored before the handle; both are plain field writes, so this constructor cannot
  /// leave a half-built native object behind.
  /// </summary>
  internal CHPGenotypeEntry(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ixmelor_fusionPINVOKE.delete_CHPGenotypeEntry(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public partial class CHPUniversalEntry : IDisposable {
  internal CHPUniversalEntry(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public virtual void Dispose() {
    lock(this) {
      // A wrapper built on IntPtr.Zero skips this whole block, whatever its ownership flag says.
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ixmelor_fusionPINVOKE.delete_CHPUniversalEntry(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public partial class CMSKFileData : IDisposable {
  internal CMSKFileData(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// virtual, so a subclass override is reached from any call made through this type, including a
  /// finalizer that calls Dispose.
  /// </summary>
  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ixmelor_fusionPINVOKE.delete_CMSKFileData(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public partial class CPSIFileData : IDisposable {
  internal CPSIFileData(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public virtual void Dispose() {
    // lock(this) locks on the public instance, so outside code holding a lock on the same wrapper
    // delays Dispose until it releases that lock.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ixmelor_fusionPINVOKE.delete_CPSIFileData(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public partial class CResequencingResults : IDisposable {
  internal CResequencingResults(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        // A borrowed wrapper, with the flag false, reaches only the handle reset below.
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ixmelor_fusionPINVOKE.delete_CResequencingResults(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public partial class CUniversalProbeSetResults : CProbeSetResults {
  /// <summary>
  /// The base constructor stores the ownership flag and its own handle; this line gives the derived
  /// wrapper a handle to the same pointer, tied to this instance.
  /// </summary>
  internal CUniversalProbeSetResults(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Overrides CProbeSetResults.Dispose, whose finalizer calls Dispose virtually, so an instance
  /// collected without an explicit Dispose still runs this override first.
  /// </summary>
  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Deletes the object as the derived type; because the flag is cleared first,
          // base.Dispose below does not delete again through delete_CProbeSetResults.
          ixmelor_fusionPINVOKE.delete_CUniversalProbeSetResults(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // Called inside the lock after this class's cleanup, so the base handle is zeroed last; the
      // base re-enters the same lock on the same thread without blocking.
      base.Dispose();
    }
  }
}

public partial class ColumnIndexOutOfBoundsException : CalvinException {
  /// <summary>
  /// CalvinException implements only IDisposable, so this type is a wrapper object and cannot be
  /// used with throw or catch.
  /// </summary>
  internal ColumnIndexOutOfBoundsException(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ixmelor_fusionPINVOKE.delete_ColumnIndexOutOfBoundsException(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // Needed so CalvinException's private handle is zeroed too; finalization of this object is
      // already suppressed by the line above.
      base.Dispose();
    }
  }
}

public partial class CoordinatePoint : IDisposable {
  internal CoordinatePoint(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Ownership decides everything here: a point wrapped with cMemoryOwn false is never
          // deleted by this wrapper, even when disposed explicitly.
          ixmelor_fusionPINVOKE.delete_CoordinatePoint(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public partial class DataGroup : IDisposable {
  internal DataGroup(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public virtual void Dispose() {
    // Dispose may be called any number of times; the second and later calls find a zero handle and
    // change nothing.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ixmelor_fusionPINVOKE.delete_DataGroup(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public partial class DataGroupHeader : IDisposable {
  internal DataGroupHeader(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    // Tied to this instance, so the wrapper cannot be collected while a native call that received
    // this handle is still running.
    swigCPtr = new HandleRef(this, cPtr);
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ixmelor_fusionPINVOKE.delete_DataGroupHeader(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public partial class DataGroupHeaderReader : IDisposable {
  internal DataGroupHeaderReader(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // A reader wrapped without ownership is only detached here; the native reader itself is
          // left untouched.
          ixmelor_fusionPINVOKE.delete_DataGroupHeaderReader(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public partial class DataGroupNotFoundException : CalvinException {
  internal DataGroupNotFoundException(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ixmelor_fusionPINVOKE.delete_DataGroupNotFoundException(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // Without this call CalvinException's handle would stay non-zero after Dispose, although its
      // ownership flag is already false.
      base.Dispose();
    }
  }
}

public partial class DataGroupReader : IDisposable {
  internal DataGroupReader(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // The native reader is deleted at most once per wrapper, since the flag and the handle
          // are both cleared under the lock.
          ixmelor_fusionPINVOKE.delete_DataGroupReader(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public partial class DataSet : IDisposable {
  internal DataSet(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // If this wrapper borrowed the data set, disposing it leaves the native object in place
          // and only drops the handle.
          ixmelor_fusionPINVOKE.delete_DataSet(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public partial class DataSetHeader : IDisposable {
  internal DataSetHeader(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ixmelor_fusionPINVOKE.delete_DataSetHeader(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public partial class DataSetNotFoundException : CalvinException {
  internal DataSetNotFoundException(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) {
    // This handle and the base's both refer to the same native pointer; each is cleared by its own
    // class's Dispose.
    swigCPtr = new HandleRef(this, cPtr);
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ixmelor_fusionPINVOKE.delete_DataSetNotFoundException(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }
}

public partial class DataSetNotOpenException : CalvinException {
  internal DataSetNotOpenException(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Deletes through the entry for this exception type, not the CalvinException one,
          // because the flag is cleared before the base runs.
          ixmelor_fusionPINVOKE.delete_DataSetNotOpenException(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }
}

public partial class DataSetReader : IDisposable {
  internal DataSetReader(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Frees the native reader only when owned; calling any method on the wrapper afterwards
          // passes a null pointer.
          ixmelor_fusionPINVOKE.delete_DataSetReader(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public partial class IFusionCHPHeaderAdapter : IDisposable {
  internal IFusionCHPHeaderAdapter(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Unlike the classes above, this one deletes through affx_fusionPINVOKE, which declares
          // delete_IFusionCHPHeaderAdapter.
          affx_fusionPINVOKE.delete_IFusionCHPHeaderAdapter(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public partial class IntColumnType : ColumnType {
  internal IntColumnType(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Deletes through affx_fusionPINVOKE while its base ColumnType deletes through
          // ixmelor_fusionPINVOKE, so base and derived cleanup can go to different entry classes.
          affx_fusionPINVOKE.delete_IntColumnType(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // ColumnType.Dispose runs last and deletes nothing, since the flag is already false; it only
      // clears ColumnType's handle.
      base.Dispose();
    }
  }
}

public partial class InvalidFileTypeException : CalvinException {
  internal InvalidFileTypeException(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // The flag was cleared just above, so the CalvinException cleanup reached through
          // base.Dispose issues no delete of its own.
          affx_fusionPINVOKE.delete_InvalidFileTypeException(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }
}

public partial class InvalidVersionException : CalvinException {
  internal InvalidVersionException(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          affx_fusionPINVOKE.delete_InvalidVersionException(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }
}

public partial class MIMEValue : IDisposable {
  internal MIMEValue(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Deleted only while the handle is non-zero and owned, so a MIMEValue is released at
          // most once whichever constructor entry created it.
          affx_fusionPINVOKE.delete_MIMEValue(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public partial class NotImplementedException : CalvinException {
  /// <summary>
  /// The name hides System's type of the same name for code in this namespace, even though this
  /// namespace imports System.
  /// </summary>
  internal NotImplementedException(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          affx_fusionPINVOKE.delete_NotImplementedException(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }
}

public partial class OutOfRangeParameterException : CalvinException {
  internal OutOfRangeParameterException(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Deleted as OutOfRangeParameterException before CalvinException sees the object, so the
          // derived entry is the one that releases it.
          affx_fusionPINVOKE.delete_OutOfRangeParameterException(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }
}

public partial class ParameterDataValue : IDisposable {
  internal ParameterDataValue(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // One delete releases the whole value, whichever typed field was last written through
          // the set_ParameterDataValue entries.
          affx_fusionPINVOKE.delete_ParameterDataValue(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public partial class ParameterMismatchException : CalvinException {
  internal ParameterMismatchException(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Same ordering as the other exception wrappers: derived delete, then SuppressFinalize,
          // then base cleanup under the same lock.
          affx_fusionPINVOKE.delete_ParameterMismatchException(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }
}

public partial class ParameterNameValueControlVocabulary : IDisposable {
  internal ParameterNameValueControlVocabulary(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Releases the native object whose name, value and vocabulary fields the get_/set_
          // entries read and write; owned wrappers only.
          affx_fusionPINVOKE.delete_ParameterNameValueControlVocabulary(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public partial class TagValuePairType : IDisposable {
  internal TagValuePairType(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // After this line the tag and value getters would be handed a null pointer, since the
          // handle is zeroed just below.
          affx_fusionPINVOKE.delete_TagValuePairType(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public partial class TemplateData : ArrayData {
  internal TemplateData(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // ArrayData would delete through affx_fusionPINVOKE.delete_ArrayData if it still owned
          // the object; this override deletes first as TemplateData and clears ownership so that
          // does not happen.
          affx_fusionPINVOKE.delete_TemplateData(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }
}

public partial class TemplateFileReader : ArrayFileReader {
  internal TemplateFileReader(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          affx_fusionPINVOKE.delete_TemplateFileReader(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // Chains to ArrayFileReader.Dispose, which then finds the flag false and only zeros its own
      // handle.
      base.Dispose();
    }
  }
}

public partial class TextFileReader : IDisposable {
  internal TextFileReader(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Both ReadFile entry points take this reader's handle; once it is deleted here, the
          // handle is zeroed so neither is reached with a dangling pointer from this wrapper.
          affx_fusionPINVOKE.delete_TextFileReader(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public partial class UByteColumnType : ColumnType {
  internal UByteColumnType(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Same base chain as IntColumnType: the derived entry deletes, then ColumnType only
          // clears its handle.
          affx_fusionPINVOKE.delete_UByteColumnType(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }
}

public partial class UIntColumnType : ColumnType {
  internal UIntColumnType(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // The only delete for an owned UIntColumnType; ColumnType's own delete is skipped
          // because the flag is false by then.
          affx_fusionPINVOKE.delete_UIntColumnType(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }
}

public partial class DateTime : IDisposable {
  /// <summary>
  /// Shares its name with System.DateTime; in this namespace the simple name DateTime resolves to
  /// this class, so code here needing the system type has to qualify it.
  /// </summary>
  internal DateTime(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ixmelor_fusionPINVOKE.delete_DateTime(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public partial class DttArrayData : IDisposable {
  internal DttArrayData(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Released through ixmelor_fusionPINVOKE, like the classes from DateTime to the end of
          // the file.
          ixmelor_fusionPINVOKE.delete_DttArrayData(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public partial class DttArrayFileReader : IDisposable {
  internal DttArrayFileReader(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ixmelor_fusionPINVOKE.delete_DttArrayFileReader(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public partial class FileHeader : IDisposable {
  internal FileHeader(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // A header wrapper built without ownership leaves its native header untouched on
          // Dispose.
          ixmelor_fusionPINVOKE.delete_FileHeader(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public partial class FileHeaderReader : IDisposable {
  internal FileHeaderReader(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ixmelor_fusionPINVOKE.delete_FileHeaderReader(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public partial class FileNotFoundException : CalvinException {
  internal FileNotFoundException(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ixmelor_fusionPINVOKE.delete_FileNotFoundException(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // Zeroes the CalvinException handle as well; the native object itself is already gone or was
      // never owned.
      base.Dispose();
    }
  }
}

public partial class FileNotOpenException : CalvinException {
  internal FileNotOpenException(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ixmelor_fusionPINVOKE.delete_FileNotOpenException(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      // Chaining keeps the base wrapper's handle in step with this one, both zero after Dispose.
      base.Dispose();
    }
  }
}

public partial class FileUtils : IDisposable {
  internal FileUtils(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ixmelor_fusionPINVOKE.delete_FileUtils(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public partial class FloatColumnType : ColumnType {
  internal FloatColumnType(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Deletes through ixmelor_fusionPINVOKE, the same entry class its ColumnType base uses.
          ixmelor_fusionPINVOKE.delete_FloatColumnType(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }
}

public partial class ForceCallType : IDisposable {
  internal ForceCallType(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ixmelor_fusionPINVOKE.delete_ForceCallType(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public partial class FormatException : CalvinException {
  /// <summary>
  /// Like NotImplementedException, this name hides System's type of the same name for code in this
  /// namespace, despite the using System directive.
  /// </summary>
  internal FormatException(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  public override void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ixmelor_fusionPINVOKE.delete_FormatException(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
      base.Dispose();
    }
  }
}

public partial class FPoint : IDisposable {
  internal FPoint(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ixmelor_fusionPINVOKE.delete_FPoint(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

/// <summary>
/// Base for the native exception wrappers in this file; its finalizer and Dispose are what the
/// derived wrappers chain to.
/// </summary>
public class CalvinException : IDisposable {
  /// <summary>
  /// Private, so each derived wrapper keeps a separate handle of its own; this one is cleared only
  /// by CalvinException.Dispose.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Protected so derived Dispose overrides can clear it before chaining here, which stops this
  /// class from deleting the object a second time.
  /// </summary>
  protected bool swigCMemOwn;

  internal CalvinException(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CalvinException obj) {
    // A null wrapper becomes a handle with no owner and a zero pointer, so native calls receive
    // null instead of the managed code throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CalvinException() {
    // Dispose is virtual, so for a derived wrapper the finalizer runs the most derived override,
    // which deletes with the derived type's entry.
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ixmelor_fusionPINVOKE.delete_CalvinException(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

/// <summary>
/// Base of the IntColumnType, UByteColumnType, UIntColumnType and FloatColumnType wrappers in this
/// file.
/// </summary>
public class ColumnType : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ColumnType(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ColumnType obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ColumnType() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // For a subclass instance this is not reached, since the override clears ownership
          // before chaining here.
          ixmelor_fusionPINVOKE.delete_ColumnType(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public class ArrayData : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ArrayData(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ArrayData obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ArrayData() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Goes through affx_fusionPINVOKE, unlike ColumnType and CalvinException above.
          affx_fusionPINVOKE.delete_ArrayData(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public class ArrayFileReader : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal ArrayFileReader(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ArrayFileReader obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ArrayFileReader() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          // Reached with ownership only for a plain ArrayFileReader; TemplateFileReader clears the
          // flag before calling this.
          affx_fusionPINVOKE.delete_ArrayFileReader(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public class CProbeSetResults : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CProbeSetResults(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CProbeSetResults obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Also the finalizer for CUniversalProbeSetResults instances, whose override it reaches through
  /// the virtual Dispose.
  /// </summary>
  ~CProbeSetResults() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ixmelor_fusionPINVOKE.delete_CProbeSetResults(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public class GridCoordinatesType : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal GridCoordinatesType(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(GridCoordinatesType obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GridCoordinatesType() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ixmelor_fusionPINVOKE.delete_GridCoordinatesType(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public class BaseCallType : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal BaseCallType(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BaseCallType obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BaseCallType() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ixmelor_fusionPINVOKE.delete_BaseCallType(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public class GenericDataHeader : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal GenericDataHeader(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(GenericDataHeader obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~GenericDataHeader() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ixmelor_fusionPINVOKE.delete_GenericDataHeader(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public class CGenotypeProbeSetResults : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CGenotypeProbeSetResults(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CGenotypeProbeSetResults obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CGenotypeProbeSetResults() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ixmelor_fusionPINVOKE.delete_CGenotypeProbeSetResults(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

public class CExpressionProbeSetResults : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CExpressionProbeSetResults(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CExpressionProbeSetResults obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CExpressionProbeSetResults() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ixmelor_fusionPINVOKE.delete_CExpressionProbeSetResults(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Read-only; each access calls native code again with the current handle, so a read after
  /// Dispose passes a null pointer.
  /// </summary>
  public float Signal {
    get {
      float ret = ixmelor_fusionPINVOKE.get_CExpressionProbeSetResults_Signal(swigCPtr);
      return ret;
    } 
  }
}

public class CCHPFileHeader : IDisposable {
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal CCHPFileHeader(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(CCHPFileHeader obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~CCHPFileHeader() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          ixmelor_fusionPINVOKE.delete_CCHPFileHeader(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }
}

/// <summary>
/// Has no constructor, finalizer or Dispose, so it never deletes native memory; getCPtr is its only
/// member besides the handle.
/// </summary>
public class CELFileEntryType {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(CELFileEntryType obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class CELFileTranscriptomeEntryType {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(CELFileTranscriptomeEntryType obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class ParameterNameValueType {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(ParameterNameValueType obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class BackgroundZoneInfo {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(BackgroundZoneInfo obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class BackgroundZoneType {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(BackgroundZoneType obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_affxmsk__ProbeSetList__const_iterator {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_affxmsk__ProbeSetList__const_iterator obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_affxmsk__ProbeSetIndiciesList__const_iterator {
  private HandleRef swigCPtr;

  internal static HandleRef getCPtr(SWIGTYPE_p_affxmsk__ProbeSetIndiciesList__const_iterator obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// No explicit values: Expression is 0, Genotyping 1, Resequencing 2 and Universal 3, so inserting
/// or reordering members changes the number each one maps to.
/// </summary>
public enum AssayType {
  Expression,
  Genotyping,
  Resequencing,
  Universal
}

/// <summary>
/// Implicit values run from 0 for ByteColType to 8 for UnicodeCharColType; for example IntColType
/// is 4 and FloatColType is 6.
/// </summary>
public enum DataSetColumnTypes {
  ByteColType,
  UByteColType,
  ShortColType,
  UShortColType,
  IntColType,
  UIntColType,
  FloatColType,
  ASCIICharColType,
  UnicodeCharColType
}

}
