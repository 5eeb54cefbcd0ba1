using System;

namespace Welvivio.AutoCAD.DatabaseServices
{
    public partial class RxObject
    {
        /// <summary>
        /// Deletes the native object only while this wrapper owns it, and lets go of the pointer
        /// either way.
        /// </summary>
        private unsafe void ReleaseImpObj()
        {
            if (m_autoDelete)
            {
                NativeMethods.RxObjectDelete(this.GetImpObj());
            }
            m_unmanagedObject = IntPtr.Zero;
        }
    }
}
