/*
 * Declares fixed password codes, each equal to the number in its name, and a callback type that
 * receives an integer progress value.
 */
namespace simpleledecs
{
    using LEDCardFunctions;

    using LEDEntity;

    using LEDLib;

    using LEDTypes;






    using System.Security.Cryptography;


    using System.Windows.Forms;


    internal enum PasswordEnum
    {
        Password111 = 111,

        Password666 = 666,

        Password685 = 685,

        Password168 = 168,

        Password888 = 888
    }

    public delegate void ProgressSafe(int n);
}
