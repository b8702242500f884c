/*
 * Generic contract for a handler that takes one command of type TCommand and returns nothing.
 */
namespace SelroTro.Ogolne.Abstractions.Commands
{
    public interface ICommandHandler<TCommand>
    {
        void Handle(TCommand command);
    }
}
