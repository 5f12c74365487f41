/*
 * Names HUD colour ids 143, 144 and 145.
 */
namespace valsatro.GUI
{
    public enum HudColour
    {
        MICHAEL = 143,
        FRANKLIN = 144,
        TREVOR = 145
    }
}
