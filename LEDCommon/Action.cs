/*
 * The program's own action delegates: one with no arguments and one with two. There is
 * deliberately no one-argument form, so code that imports both System and LEDCommon gets
 * System.Action<T> for that arity.
 */
namespace LEDCommon
{
    public delegate void Action();

    public delegate void Action<T1, T2>(T1 arg1, T2 arg2);
}
