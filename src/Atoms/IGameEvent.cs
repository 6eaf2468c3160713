/*
 * Registration side of a typed event, through which listeners subscribe and unsubscribe.
 */
namespace Atoms
{
    public interface IGameEvent<out TArg>
    {
        void Register(IGameEventListener<TArg> listener);
        void UnRegister(IGameEventListener<TArg> listener);
    }
}
