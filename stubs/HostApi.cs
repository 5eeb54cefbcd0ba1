// A stand-in for the CAD host's .NET API (AutoCAD), which only runs inside the host: just the
// types that the Welvivio parts name, so that they build and run outside it. It does no host work.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class WrapperAttribute : Attribute
    {
        public WrapperAttribute(string nativeClassName)
        {
        }
    }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DBObject
    {
        private IntPtr m_unmanagedObject;

        protected DBObject(IntPtr unmanagedPointer, bool autoDelete)
        {
            m_unmanagedObject = unmanagedPointer;
        }

        public IntPtr UnmanagedObject { get { return m_unmanagedObject; } }
    }

    public class Curve : DBObject
    {
        protected Curve(IntPtr unmanagedPointer, bool autoDelete)
                : base(unmanagedPointer, autoDelete)
        {
        }
    }

    public enum LineWeight
    {
    }
}

namespace Autodesk.AutoCAD.Geometry
{
    /// <summary>
    /// A namespace with no type in it does not exist for another assembly; this placeholder lets
    /// the parts' AcGe alias resolve.
    /// </summary>
    internal static class GeometryPlaceholder
    {
    }
}
