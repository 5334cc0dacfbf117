/*
 * Exposes a read-only value of type T through Data.
 */
namespace Framework.Model
{
    public interface IValueHolder<T>
    {
        T Data { get; }
    }
}
