using Autodesk.AutoCAD.DatabaseServices;

namespace Welvivio.AutoCAD.DatabaseServices
{
    // The native classes behind the wrappers, in unmanaged memory. A class holds a field only
    // where a native call reads it.
    internal struct CRxObject
    {
    }

    internal struct CDbObject
    {
    }

    internal struct CDbDictRecord
    {
    }

    internal struct CCivilDbVars
    {
    }

    internal struct CDbEntity
    {
    }

    internal struct CCivilDbEntity
    {
    }

    internal struct CLayerKeyDefinition
    {
        internal LineWeight m_lineWeight;
    }

    /// <summary>
    /// Owns the layer-key definitions in m_layerKeys, an array of m_numOfLayerKey pointers.
    /// </summary>
    internal unsafe struct CDbVarsLayerStandard
    {
        internal CLayerKeyDefinition** m_layerKeys;
        internal int m_numOfLayerKey;
    }

    internal struct CDbCoordinateSystemDef
    {
        internal double m_northAngle;
    }
}
