/*
 * Skill kinds in declared order; None is 0, so it is the value of any unset field.
 */
namespace RenleDor.AEX {
    public enum MainObjectSkillType {
        None,
        Jump,
        MoveForward,
        Drop,
        StarMagnet,
        Resurrect,
        HalfGravity,
    }
}
