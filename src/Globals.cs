/*
 * Byte-valued enums for comment placement and size; the zero value, Naka, is the scrolling
 * position.
 */
namespace CommentPlayer
{
    public enum
        CommentPosition : byte
    {
        Naka = 0,
        Ue = 0x20,
        Shita = 0x10
    }

    public enum
        CommentSize : byte
    {
        Large = 0x40,
        Medium = 0x30,
        Small = 0x20,
        XLarge = 80,
        XSmall = 0x10
    }
}
