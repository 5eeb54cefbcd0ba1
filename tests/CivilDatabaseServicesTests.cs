/*
 * Checks that a north angle written through either civil coordinate-system wrapper reads back
 * unchanged, with each wrapper over its own native block.
 */
using System;
using Welvivio.AutoCAD.DatabaseServices;
using Welvivio.Civil.DatabaseServices;
using Xunit;

namespace Welvivio.Tests
{
    public class CivilDatabaseServicesTests
    {
        [Fact]
        public unsafe void NorthAngleIsReadBackThroughTheCivilCoordinateSystems()
        {
            DbCoordinateSystemDef survey = new DbSurveyCoordinateSystemDef((IntPtr)NativeMethods.CoordinateSystemDefCreate(), true);
            DbCoordinateSystemDef construction = new DbConstructionCoordinateSystemDef((IntPtr)NativeMethods.CoordinateSystemDefCreate(), true);
            // Different values per wrapper show that the two do not share one native block.
            survey.NorthAngle = 0.25;
            construction.NorthAngle = -1.5;
            Assert.Equal(0.25, survey.NorthAngle);
            Assert.Equal(-1.5, construction.NorthAngle);
        }
    }
}
