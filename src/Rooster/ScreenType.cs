/*
 * The two screen layouts; the example's more-games manager is set to Portrait.
 */
namespace Rooster
{
    public enum ScreenType
    {
        Landscape,
        Portrait
    }
}
