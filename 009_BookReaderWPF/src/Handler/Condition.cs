/*
 * Generic predicate signature that tests one value and returns true or false.
 */
namespace BookReader.WPF.Handler
{
    public delegate bool Condition<T>(T t);
}
