/*
 * An action condition; Satisfied tells whether it currently holds.
 */
namespace Dratania
{
    public abstract class AbstractTaskActionCondition
    {
        public abstract bool Satisfied();
    }
}
