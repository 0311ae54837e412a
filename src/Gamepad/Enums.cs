/*
 * Enumerations selecting a controller layout and which of two players a pad serves.
 */
namespace Solrofen.Gamepad
{
    public enum GAMEPAD_TYPE
    {
        _0STICK_4KEY,
        _0STICK_4KEY_LR,
        _2STICK_4KEY_L2R2,
        _FULL
    }

    public enum GAMEPAD_PLAYER
    {
        _GAMEPAD1,
        _GAMEPAD2
    }
}
