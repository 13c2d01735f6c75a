/*
 * An empty event; in standalone mode, TutorialService maps it to the TFST_ResetStage transition.
 */
namespace RenleDor.AEX
{
    public class TS_Failed
    {
    }
}
