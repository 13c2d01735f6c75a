/*
 * Declares empty Facebook command classes, each inheriting unchanged from its Base.
 */
namespace RenleDor.AEX {
    public class F_AppInvite : F_AppInviteBase {
    }

    public class F_Init : F_InitBase {
    }

    public class F_Login : F_LoginBase {
    }

    public class F_Logout : F_LogoutBase {
    }
}
