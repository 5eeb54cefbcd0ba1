/*
 * Wraps native objects in managed classes that each hold a raw pointer and expose it, cast to the
 * matching native struct type, through an internal GetImpObj. The DbObject and DbEntity branches
 * sit on AutoCAD's managed base classes, while RxObject keeps its own pointer and auto-delete flag
 * and releases through Dispose. Properties and methods pass that pointer to NativeMethods calls.
 * DbVarsLayerStandard holds an ordered list of LayerKeyDefinition items and clears each key
 * wrapper's AutoDelete flag when native code accepts the key.
 */
using Autodesk.AutoCAD.Runtime;
using System;

namespace Welvivio.AutoCAD.DatabaseServices
{
    [Wrapper("CDbObject")]
    public class DbObject : Autodesk.AutoCAD.DatabaseServices.DBObject
    {
        /// <summary>
        /// Both arguments pass straight to the AutoCAD base constructor, which stores the pointer
        /// later read back through UnmanagedObject.
        /// </summary>
        public DbObject(IntPtr unmanagedPointer, bool bAutoDelete)
                : base(unmanagedPointer, bAutoDelete)
        {
        }
        /// <summary>
        /// Casts the unmanaged pointer to the native type, with no type check.
        /// </summary>
        internal unsafe CDbObject* GetImpObj()
        {
            return (CDbObject*)this.UnmanagedObject.ToPointer();
        }
    }

    [Wrapper("CDbDictRecord")]
    public class DbDictRecord : DbObject
    {
        public DbDictRecord(IntPtr unmanagedPointer, bool bAutoDelete)
                : base(unmanagedPointer, bAutoDelete)
        {
        }
        /// <summary>
        /// Declared with new, so it hides the base version rather than overriding it: the pointer
        /// type a caller gets depends on the static type of the reference used.
        /// </summary>
        internal unsafe new CDbDictRecord* GetImpObj()
        {
            return (CDbDictRecord*)this.UnmanagedObject.ToPointer();
        }
    }

    [Wrapper("CDbVars")]
    public class DbVars : DbObject
    {
        public DbVars(IntPtr unmanagedPointer, bool bAutoDelete)
                : base(unmanagedPointer, bAutoDelete)
        {
        }
        internal unsafe new CCivilDbVars* GetImpObj()
        {
            return (CCivilDbVars*)this.UnmanagedObject.ToPointer();
        }
    }

    [Wrapper("CDbEntity")]
    public class DbEntity : Autodesk.AutoCAD.DatabaseServices.Curve
    {
        public DbEntity(IntPtr unmanagedPointer, bool bAutoDelete)
                : base(unmanagedPointer, bAutoDelete)
        {
        }
        internal unsafe CDbEntity* GetImpObj()
        {
            return (CDbEntity*)this.UnmanagedObject.ToPointer();
        }
    }

    public partial class RxObject : IDisposable
    {
        /// <summary>
        /// Set only by the constructor and never changed by the shown members; GetImpObj
        /// reinterprets it without checking for zero.
        /// </summary>
        private IntPtr m_unmanagedObject;
        private bool m_autoDelete;

        /// <summary>
        /// Public and writable; DbVarsLayerStandard clears it on keys that native code has
        /// accepted.
        /// </summary>
        public bool AutoDelete { get { return m_autoDelete; } set { m_autoDelete = value; } }
        public IntPtr UnmanagedObject { get { return m_unmanagedObject; } }

        protected RxObject(IntPtr unmanagedPointer, bool autoDelete)
        {
            m_unmanagedObject = unmanagedPointer;
            m_autoDelete = autoDelete;
        }

        internal unsafe CRxObject* GetImpObj()
        {
            return (CRxObject*)this.m_unmanagedObject.ToPointer();
        }

        /// <summary>
        /// Only the disposing path calls ReleaseImpObj; a call with false does nothing here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseImpObj();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    public class LayerKeyDefinition : RxObject
    {
        public LayerKeyDefinition(IntPtr unmanagedPointer, bool autoDelete)
                : base(unmanagedPointer, autoDelete)
        {
        }
        public unsafe Autodesk.AutoCAD.DatabaseServices.LineWeight LineWeight
        {
            get
            {
                return NativeMethods.LayerKeyDefinitionGetLineWeight(this.GetImpObj());
            }
        }
        internal unsafe new CLayerKeyDefinition* GetImpObj()
        {
            return (CLayerKeyDefinition*)this.UnmanagedObject.ToPointer();
        }
    }

    [Wrapper("CDbVarsLayerStandard")]
    public class DbVarsLayerStandard : DbVars
    {
        public DbVarsLayerStandard(IntPtr unmanagedPointer, bool autoDelete)
                : base(unmanagedPointer, autoDelete)
        {
        }
        public unsafe int NumOfLayerKey
        {
            get
            {
                return NativeMethods.LayerStandardGetNumOfLayerKey(this.GetImpObj());
            }
        }
        /// <summary>
        /// The native call reports whether the key was added. Only on success is the key's
        /// AutoDelete cleared, so a rejected key keeps the flag it was created with.
        /// </summary>
        public unsafe bool AddLayerKey(LayerKeyDefinition layerKeyDef)
        {
            bool added = NativeMethods.LayerStandardAddLayerKey(this.GetImpObj(), layerKeyDef.GetImpObj());
            if (added)
            {
                layerKeyDef.AutoDelete = false;
            }
            return added;
        }
        /// <summary>
        /// Follows the same AutoDelete rule as AddLayerKey; the index is passed through to native
        /// code as given.
        /// </summary>
        public unsafe bool InsertLayerKeyAt(int index, LayerKeyDefinition layerKeyDef)
        {
            bool inserted = NativeMethods.LayerStandardInsertLayerKeyAt(this.GetImpObj(), index, layerKeyDef.GetImpObj());
            if (inserted)
            {
                layerKeyDef.AutoDelete = false;
            }
            return inserted;
        }
        public unsafe LayerKeyDefinition GetLayerKeyAt(int index)
        {
            // The count is read fresh on each call, so with three keys an index of 3 or more
            // throws before the native lookup runs.
            if (index >= NativeMethods.LayerStandardGetNumOfLayerKey(this.GetImpObj()))
            {
                throw new IndexOutOfRangeException();
            }
            CLayerKeyDefinition* layerKeyDefPtr = NativeMethods.LayerStandardGetLayerKeyAt(this.GetImpObj(), index);
            // A null native result is returned as null instead of a wrapper.
            if (layerKeyDefPtr == null)
            {
                return null;
            }
            // The wrapper is created with autoDelete false, the same state AddLayerKey leaves on
            // keys it accepts.
            return new LayerKeyDefinition((IntPtr)layerKeyDefPtr, false);
        }
        public unsafe void DeleteLayerKeyAt(int index)
        {
            // Applies the same upper-bound check as GetLayerKeyAt, so an index at or past the
            // count throws and nothing is deleted.
            if (index >= NativeMethods.LayerStandardGetNumOfLayerKey(this.GetImpObj()))
            {
                throw new IndexOutOfRangeException();
            }
            NativeMethods.LayerStandardDeleteLayerKeyAt(this.GetImpObj(), index);
        }
        internal unsafe new CDbVarsLayerStandard* GetImpObj()
        {
            return (CDbVarsLayerStandard*)this.UnmanagedObject.ToPointer();
        }
    }

    [Wrapper("CDbCoordinateSystemDef")]
    public class DbCoordinateSystemDef : DbDictRecord
    {
        public DbCoordinateSystemDef(IntPtr unmanagedPointer, bool bAutoDelete)
                : base(unmanagedPointer, bAutoDelete)
        {
        }
        public unsafe double NorthAngle
        {
            get
            {
                return NativeMethods.CoordinateSystemDefGetNorthAngle(this.GetImpObj());
            }
            // The value is forwarded unchanged, and no range check is made on the managed side.
            set
            {
                NativeMethods.CoordinateSystemDefSetNorthAngle(this.GetImpObj(), value);
            }
        }
        internal unsafe new CDbCoordinateSystemDef* GetImpObj()
        {
            return (CDbCoordinateSystemDef*)this.UnmanagedObject.ToPointer();
        }
    }

    [Wrapper("CCivilDbEntity")]
    public class CivilDbEntity : DbEntity
    {
        public CivilDbEntity(IntPtr unmanagedPointer, bool bAutoDelete)
                : base(unmanagedPointer, bAutoDelete)
        {
        }
        internal unsafe new CCivilDbEntity* GetImpObj()
        {
            return (CCivilDbEntity*)this.UnmanagedObject.ToPointer();
        }
    }
}
