/*
 * Enumerates three lens flare styles, Ghosting, Anamorphic and Combined, numbered zero to two.
 */
namespace UnityStandardAssets.ImageEffects
{
    public enum LensflareStyle34
    {
        Ghosting = 0,
        Anamorphic = 1,
        Combined = 2,
    }
}
