/*
 * Declares three enums in the LetterboxCamera namespace and gives them no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

namespace LetterboxCamera
{
    public enum UVMappingMode
    { STRETCH_MATCH,TILING };
    public enum Feed
    { Meat,Fruit };
    public enum rotAxis
    { xAxis, yAxis, zAxis };
}
