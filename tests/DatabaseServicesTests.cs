/*
 * Exercises the layer-standard wrapper over the native methods: adding, inserting, reading and
 * deleting definitions, the ownership flag on a definition before and after it is handed over, and
 * how indexes outside the list behave. Each test builds its own standard and definitions through
 * the two helpers below, whose wrappers own their native blocks.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System;
using Welvivio.AutoCAD.DatabaseServices;
using Xunit;

namespace Welvivio.Tests
{
    public class DatabaseServicesTests
    {
        private static unsafe DbVarsLayerStandard NewLayerStandard()
        {
            return new DbVarsLayerStandard((IntPtr)NativeMethods.LayerStandardCreate(), true);
        }

        private static unsafe LayerKeyDefinition NewLayerKey(int lineWeight)
        {
            return new LayerKeyDefinition((IntPtr)NativeMethods.LayerKeyDefinitionCreate((LineWeight)lineWeight), true);
        }

        [Fact]
        public void LayerStandardAddsInsertsGetsAndDeletes()
        {
            DbVarsLayerStandard standard = NewLayerStandard();
            LayerKeyDefinition added = NewLayerKey(13);
            LayerKeyDefinition inserted = NewLayerKey(25);
            Assert.True(standard.AddLayerKey(added));
            Assert.True(standard.AddLayerKey(NewLayerKey(50)));
            // Inserts between the two added entries, giving weights 13, 25, 50.
            Assert.True(standard.InsertLayerKeyAt(1, inserted));
            // A successful add or insert clears AutoDelete on the caller's wrapper, because the
            // standard now owns the definition.
            Assert.False(added.AutoDelete);
            Assert.False(inserted.AutoDelete);
            Assert.Equal(3, standard.NumOfLayerKey);
            LayerKeyDefinition got = standard.GetLayerKeyAt(1);
            Assert.Equal((LineWeight)25, got.LineWeight);
            Assert.False(got.AutoDelete);

            // Deleting slot 0 drops 13 and shifts 25 and 50 down to slots 0 and 1.
            standard.DeleteLayerKeyAt(0);
            Assert.Equal(2, standard.NumOfLayerKey);
            Assert.Equal((LineWeight)25, standard.GetLayerKeyAt(0).LineWeight);
            Assert.Equal((LineWeight)50, standard.GetLayerKeyAt(1).LineWeight);
        }

        [Fact]
        public void RefusedInsertLeavesOwnershipWithTheCaller()
        {
            DbVarsLayerStandard standard = NewLayerStandard();
            LayerKeyDefinition held = NewLayerKey(13);
            LayerKeyDefinition layerKey = NewLayerKey(25);
            Assert.True(standard.AddLayerKey(held));
            // Index 2 is past the count of 1 and -1 is negative, so both inserts are refused and
            // the caller keeps ownership.
            Assert.False(standard.InsertLayerKeyAt(2, layerKey));
            Assert.False(standard.InsertLayerKeyAt(-1, layerKey));
            Assert.True(layerKey.AutoDelete);
            // Refused because this definition is already held, even though the index is valid.
            Assert.False(standard.InsertLayerKeyAt(0, held));
            Assert.Equal(1, standard.NumOfLayerKey);
            layerKey.Dispose();
            // After Dispose the wrapper's pointer is zero, as the last test also checks, so the
            // add is refused.
            Assert.False(standard.AddLayerKey(layerKey));
            Assert.Equal(1, standard.NumOfLayerKey);
        }

        [Fact]
        public void IndexOutsideTheLayerKeysThrowsOrGivesNothing()
        {
            DbVarsLayerStandard standard = NewLayerStandard();
            // An index at or past the count throws, while -1 gives null and a delete at -1 does
            // nothing.
            Assert.Throws<IndexOutOfRangeException>(() => standard.GetLayerKeyAt(0));
            Assert.Throws<IndexOutOfRangeException>(() => standard.DeleteLayerKeyAt(0));
            Assert.True(standard.AddLayerKey(NewLayerKey(13)));
            Assert.Throws<IndexOutOfRangeException>(() => standard.GetLayerKeyAt(1));
            Assert.Throws<IndexOutOfRangeException>(() => standard.DeleteLayerKeyAt(1));
            Assert.Null(standard.GetLayerKeyAt(-1));
            standard.DeleteLayerKeyAt(-1);
            Assert.Equal(1, standard.NumOfLayerKey);
        }

        [Fact]
        public void LayerKeyDefinitionReadsItsLineWeightAndDisposesOnlyWhatItOwns()
        {
            DbVarsLayerStandard standard = NewLayerStandard();
            LayerKeyDefinition handedOver = NewLayerKey(30);
            LayerKeyDefinition owning = NewLayerKey(40);
            Assert.Equal((LineWeight)40, owning.LineWeight);
            Assert.True(standard.AddLayerKey(handedOver));
            // Disposing a handed-over wrapper leaves its definition alive in the standard, while
            // disposing the owning one frees it and zeroes the pointer.
            handedOver.Dispose();
            owning.Dispose();
            Assert.Equal((LineWeight)30, standard.GetLayerKeyAt(0).LineWeight);
            Assert.Equal(IntPtr.Zero, owning.UnmanagedObject);
        }
    }
}
