/*
 * An empty event; in standalone mode, TutorialService maps it to the TFST_StartDraw transition.
 */
namespace RenleDor.AEX
{
    public class TS_StartDraw
    {
    }
}
