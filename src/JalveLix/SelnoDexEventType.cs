/*
 * Five event kinds: SelnoDex open and close, toggle on and off, and interaction.
 */
namespace JalveLix
{
    public enum SelnoDexEventType
    {
        SelnoDexOpen,
        SelnoDexClose,
        ToggleOn,
        ToggleOff,
        Interaction
    }
}
