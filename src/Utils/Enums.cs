/*
 * Three shared enums; their first members, Screen, Unknow and UNKNOW, are each type's default
 * value.
 */
namespace Solrofen.Utils
{
    public enum CaptureMode
    {
        Screen,
        Window
    }

    public enum ConnectStatus
    {
        Unknow,
        Closed,
        Open
    }

    public enum EntitySaveType
    {
        UNKNOW,
        XML,
        JSON
    }
}
