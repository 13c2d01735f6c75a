/*
 * Steps of creating a rectangle: the initial create, size and rotation changes, and the final
 * create or cancel.
 */
namespace RenleDor.AEX {
    public enum CreateRectActionType {
        CRAT_INIT_CREATE,
        CRAT_SET_SIZE,
        CRAT_SET_SIZE_ANIM,
        CRAT_SET_ROTATION,
        CRAT_SET_ROTATION_P,
        CRAT_FINAL_CREATE,
        CRAT_CANCEL,
    }
}
