/*
 * Enumerates two tweak levels, Basic and Complex, numbered zero and one.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public enum TweakMode34
    {
        Basic = 0,
        Complex = 1,
    }
}
