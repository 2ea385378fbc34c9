/*
 * Enumerates two bloom blend choices, Screen and Add, numbered zero and one.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public enum BloomScreenBlendMode
    {
        Screen = 0,
        Add = 1,
    }
}
