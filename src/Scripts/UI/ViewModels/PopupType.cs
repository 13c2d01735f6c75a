/*
 * Lists three popup kinds: Button, Continu and None.
 */
namespace RenleDor.AEX
{
    public enum PopupType
    {
        Button,
        Continu,
        None
    }
}
