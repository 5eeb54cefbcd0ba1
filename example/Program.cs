/*
 * Parses a north angle, an insert index and one or more line weights from the arguments. It writes
 * the angle through both civil coordinate-system wrappers and reads it back, then builds a layer
 * standard from the line weights. Every weight after the first is appended, the first is inserted
 * at the given index, and the listing is printed before and after the first entry is deleted.
 * Last, it reads one past the final entry and prints the IndexOutOfRangeException that this
 * raises.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System;
using System.Globalization;
using Welvivio.AutoCAD.DatabaseServices;
using Welvivio.Civil.DatabaseServices;

namespace Welvivio.Example
{
    /// <summary>
    /// Does the host's part: creates the native objects, wraps them and uses each wrapper.
    /// </summary>
    internal static class Program
    {
        private static unsafe int Main(string[] args)
        {
            double northAngle = 0.0;
            int index = 0;
            int[] lineWeights = new int[Math.Max(args.Length - 2, 0)];
            // At least three arguments are required, so lineWeights always has an entry at index 0
            // for the insert below.
            bool valid = args.Length >= 3
                && double.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out northAngle)
                && int.TryParse(args[1], out index);
            // Stops at the first weight that fails to parse.
            for (int i = 0; valid && i < lineWeights.Length; i++)
            {
                valid = int.TryParse(args[i + 2], out lineWeights[i]);
            }
            if (!valid)
            {
                Console.Error.WriteLine("usage: dotnet run --project example -- NORTH_ANGLE INDEX LINEWEIGHT...");
                return 1;
            }

            DbCoordinateSystemDef survey = new DbSurveyCoordinateSystemDef((IntPtr)NativeMethods.CoordinateSystemDefCreate(), true);
            DbCoordinateSystemDef construction = new DbConstructionCoordinateSystemDef((IntPtr)NativeMethods.CoordinateSystemDefCreate(), true);
            survey.NorthAngle = northAngle;
            construction.NorthAngle = northAngle;
            Console.WriteLine("survey NorthAngle: " + survey.NorthAngle.ToString(CultureInfo.InvariantCulture));
            Console.WriteLine("construction NorthAngle: " + construction.NorthAngle.ToString(CultureInfo.InvariantCulture));

            DbVarsLayerStandard standard = new DbVarsLayerStandard((IntPtr)NativeMethods.LayerStandardCreate(), true);
            // Starts at 1 because lineWeights[0] is kept for the insert; weights 13 25 50 with
            // index 1 give the list 25, 13, 50.
            for (int i = 1; i < lineWeights.Length; i++)
            {
                // Disposing after a successful add leaves the definition in the standard, since
                // the add hands ownership over.
                using (LayerKeyDefinition layerKey = NewLayerKey(lineWeights[i]))
                {
                    Console.WriteLine("AddLayerKey(" + lineWeights[i] + "): " + standard.AddLayerKey(layerKey));
                }
            }
            // Dispose frees the definition only where the insert was refused and the example still
            // owns it.
            using (LayerKeyDefinition layerKey = NewLayerKey(lineWeights[0]))
            {
                bool inserted = standard.InsertLayerKeyAt(index, layerKey);
                Console.WriteLine("InsertLayerKeyAt(" + index + ", " + lineWeights[0] + "): " + inserted + ", AutoDelete: " + layerKey.AutoDelete);
            }
            PrintLayerKeys(standard);

            try
            {
                standard.DeleteLayerKeyAt(0);
                Console.WriteLine("DeleteLayerKeyAt(0)");
                PrintLayerKeys(standard);
                Console.WriteLine("GetLayerKeyAt(" + standard.NumOfLayerKey + ")");
                // Asks for the slot equal to the count, one past the end, which the tests expect
                // to throw IndexOutOfRangeException rather than return null.
                standard.GetLayerKeyAt(standard.NumOfLayerKey);
            }
            catch (IndexOutOfRangeException e)
            {
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
            return 0;
        }

        private static unsafe LayerKeyDefinition NewLayerKey(int lineWeight)
        {
            return new LayerKeyDefinition((IntPtr)NativeMethods.LayerKeyDefinitionCreate((LineWeight)lineWeight), true);
        }

        private static void PrintLayerKeys(DbVarsLayerStandard standard)
        {
            Console.WriteLine("NumOfLayerKey: " + standard.NumOfLayerKey);
            for (int i = 0; i < standard.NumOfLayerKey; i++)
            {
                Console.WriteLine("  " + i + ": LineWeight " + standard.GetLayerKeyAt(i).LineWeight);
            }
        }
    }
}
