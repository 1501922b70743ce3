namespace Omen
{
    /// <summary>
    /// A state that holds other states; named as IState.Parent.
    /// </summary>
    public interface IStateMachine
    {
    }
}
