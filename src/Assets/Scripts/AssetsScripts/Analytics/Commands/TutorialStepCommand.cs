/*
 * Concrete command whose members all come from TutorialStepCommandBase.
 */
namespace RenleDor.AEX {
    public class TutorialStepCommand : TutorialStepCommandBase {
    }
}
