/*
 * Enumerates three HDR bloom settings, Auto, On and Off, numbered zero to two.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public enum HDRBloomMode
    {
        Auto = 0,
        On = 1,
        Off = 2,
    }
}
