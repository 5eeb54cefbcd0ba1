/*
 * Wraps a native CDbSurveyCoordinateSystemDef object; both constructor arguments pass unchanged to
 * the base, and GetImpObj gives internal code the typed native pointer.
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
    /// Ties this managed type to the named native class.
    /// </summary>
    [AcRx.Wrapper("CDbSurveyCoordinateSystemDef")]
    public class DbSurveyCoordinateSystemDef : HyAcDb.DbCoordinateSystemDef
    {
        public DbSurveyCoordinateSystemDef(IntPtr unmanagedPointer, bool bAutoDelete)
            : base(unmanagedPointer, bAutoDelete)
        {
        }

        internal unsafe CDbSurveyCoordinateSystemDef* GetImpObj()
        {
            // The cast does no type check, so the stored pointer must really address that native
            // class.
            return (CDbSurveyCoordinateSystemDef*)UnmanagedObject.ToPointer();
        }
    }
}
