/*
 * Declares an empty TwoDPictureControl class in the MVCS namespace.
 */
namespace MVCS
{
    public class TwoDPictureControl
    {
    }
}
