namespace Welvivio.Civil.DatabaseServices
{
    /// <summary>
    /// The native classes behind the civil wrappers; none adds state that a native call reads.
    /// </summary>
    internal struct CDbConstructionCoordinateSystemDef
    {
    }

    internal struct CDbSurveyCoordinateSystemDef
    {
    }

    internal struct CDbVarsCivil
    {
    }
}
