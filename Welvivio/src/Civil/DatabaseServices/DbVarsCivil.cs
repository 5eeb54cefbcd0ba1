/*
 * Wraps the native CDbVarsCivil object, adding to the base wrapper only typed access to its native
 * pointer.
 */
using System;
using AcRx = Autodesk.AutoCAD.Runtime;
using AcDb = Autodesk.AutoCAD.DatabaseServices;
using AcGe = Autodesk.AutoCAD.Geometry;
using Welvivio.AutoCAD.DatabaseServices;
using HyAcDb = Welvivio.AutoCAD.DatabaseServices;
using Hyd = Welvivio.Civil.DatabaseServices;
using HAWinForms = Welvivio.AutoCAD.Windows.Forms;

namespace Welvivio.Civil.DatabaseServices
{
    /// <summary>
    /// Native class name that this wrapper represents.
    /// </summary>
    [AcRx.Wrapper("CDbVarsCivil")]
    public class DbVarsCivil : HyAcDb.DbVars
    {
        public DbVarsCivil(IntPtr unmanagedPointer, bool bAutoDelete)
            : base(unmanagedPointer, bAutoDelete)
        {
        }

        internal unsafe CDbVarsCivil* GetImpObj()
        {
            // The cast is unchecked and relies on the type of the wrapped pointer.
            return (CDbVarsCivil*)UnmanagedObject.ToPointer();
        }
    }
}
