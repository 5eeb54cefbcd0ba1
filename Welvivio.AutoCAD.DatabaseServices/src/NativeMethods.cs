/*
 * Simulates the native objects behind the wrappers. Each object is one block from
 * Marshal.AllocHGlobal, and RxObjectDelete frees it with FreeHGlobal whatever its type. A layer
 * standard holds an unmanaged array of pointers to layer-key definitions and a count. Insert
 * replaces that array with one a slot longer, while delete shifts entries left and frees the
 * removed definition, so the standard owns every definition it holds. No method here checks the
 * object it is called on for null, so each object must come from its Create method first.
 */
using Autodesk.AutoCAD.DatabaseServices;
using System;
using System.Runtime.InteropServices;

namespace Welvivio.AutoCAD.DatabaseServices
{
    /// <summary>
    /// The native side of the wrappers: the calls that the host and the wrappers make on native
    /// objects, each object one block of unmanaged memory.
    /// </summary>
    internal static unsafe class NativeMethods
    {
        internal static void RxObjectDelete(CRxObject* rxObject)
        {
            Marshal.FreeHGlobal((IntPtr)rxObject);
        }

        internal static CLayerKeyDefinition* LayerKeyDefinitionCreate(LineWeight lineWeight)
        {
            // AllocHGlobal leaves the block uninitialized, so each Create method sets every field
            // before returning the pointer.
            CLayerKeyDefinition* layerKeyDef = (CLayerKeyDefinition*)Marshal.AllocHGlobal(sizeof(CLayerKeyDefinition));
            layerKeyDef->m_lineWeight = lineWeight;
            return layerKeyDef;
        }

        internal static LineWeight LayerKeyDefinitionGetLineWeight(CLayerKeyDefinition* layerKeyDef)
        {
            return layerKeyDef->m_lineWeight;
        }

        internal static CDbVarsLayerStandard* LayerStandardCreate()
        {
            CDbVarsLayerStandard* layerStandard = (CDbVarsLayerStandard*)Marshal.AllocHGlobal(sizeof(CDbVarsLayerStandard));
            // A null array with a count of zero is the empty state; the first insert frees this
            // null pointer, which FreeHGlobal accepts.
            layerStandard->m_layerKeys = null;
            layerStandard->m_numOfLayerKey = 0;
            return layerStandard;
        }

        internal static int LayerStandardGetNumOfLayerKey(CDbVarsLayerStandard* layerStandard)
        {
            return layerStandard->m_numOfLayerKey;
        }

        internal static bool LayerStandardAddLayerKey(CDbVarsLayerStandard* layerStandard, CLayerKeyDefinition* layerKeyDef)
        {
            // Appending is an insert at an index equal to the count, so it follows the same
            // refusal rules.
            return LayerStandardInsertLayerKeyAt(layerStandard, layerStandard->m_numOfLayerKey, layerKeyDef);
        }

        /// <summary>
        /// Takes ownership of layerKeyDef and returns true; returns false, leaving it with the
        /// caller, for an index outside 0 to the count, a null definition or one already held.
        /// </summary>
        internal static bool LayerStandardInsertLayerKeyAt(CDbVarsLayerStandard* layerStandard, int index, CLayerKeyDefinition* layerKeyDef)
        {
            int count = layerStandard->m_numOfLayerKey;
            if (index < 0 || index > count || layerKeyDef == null)
            {
                return false;
            }
            // Compares pointers, not line weights: one block held in two slots would leave the
            // other slot pointing at freed memory once either is deleted.
            for (int i = 0; i < count; i++)
            {
                if (layerStandard->m_layerKeys[i] == layerKeyDef)
                {
                    return false;
                }
            }
            // Builds a fresh array one slot longer; j walks the old array and skips the target
            // slot, so old [A, B] with index 1 becomes [A, X, B].
            CLayerKeyDefinition** layerKeys = (CLayerKeyDefinition**)Marshal.AllocHGlobal((count + 1) * sizeof(CLayerKeyDefinition*));
            for (int i = 0, j = 0; i <= count; i++)
            {
                layerKeys[i] = i == index ? layerKeyDef : layerStandard->m_layerKeys[j++];
            }
            // Frees only the old pointer array, not the definitions it pointed to, which now sit
            // in the new array.
            Marshal.FreeHGlobal((IntPtr)layerStandard->m_layerKeys);
            layerStandard->m_layerKeys = layerKeys;
            layerStandard->m_numOfLayerKey = count + 1;
            return true;
        }

        internal static CLayerKeyDefinition* LayerStandardGetLayerKeyAt(CDbVarsLayerStandard* layerStandard, int index)
        {
            if (index < 0 || index >= layerStandard->m_numOfLayerKey)
            {
                return null;
            }
            // Returns the stored pointer itself, so the definition stays owned by the standard.
            return layerStandard->m_layerKeys[index];
        }

        /// <summary>
        /// Removes the definition at index and frees it; does nothing for an index outside 0 to
        /// count-1.
        /// </summary>
        internal static void LayerStandardDeleteLayerKeyAt(CDbVarsLayerStandard* layerStandard, int index)
        {
            CLayerKeyDefinition* layerKeyDef = LayerStandardGetLayerKeyAt(layerStandard, index);
            if (layerKeyDef == null)
            {
                return;
            }
            // The count drops first, so the loop moves each later entry one slot left and the
            // array keeps its old length; for count 3 and index 0, slots 0 and 1 take the old
            // slots 1 and 2.
            layerStandard->m_numOfLayerKey--;
            for (int i = index; i < layerStandard->m_numOfLayerKey; i++)
            {
                layerStandard->m_layerKeys[i] = layerStandard->m_layerKeys[i + 1];
            }
            // Freed only after it is removed from the array, so no slot still points at it.
            RxObjectDelete((CRxObject*)layerKeyDef);
        }

        internal static CDbCoordinateSystemDef* CoordinateSystemDefCreate()
        {
            CDbCoordinateSystemDef* coordinateSystemDef = (CDbCoordinateSystemDef*)Marshal.AllocHGlobal(sizeof(CDbCoordinateSystemDef));
            // Zero is the default north angle of a new definition.
            coordinateSystemDef->m_northAngle = 0.0;
            return coordinateSystemDef;
        }

        internal static double CoordinateSystemDefGetNorthAngle(CDbCoordinateSystemDef* coordinateSystemDef)
        {
            return coordinateSystemDef->m_northAngle;
        }

        internal static void CoordinateSystemDefSetNorthAngle(CDbCoordinateSystemDef* coordinateSystemDef, double northAngle)
        {
            coordinateSystemDef->m_northAngle = northAngle;
        }
    }
}
