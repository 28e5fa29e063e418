namespace Framework
{
    /// <summary>
    /// A state of an FSMSystem, keyed by its Name.
    /// </summary>
    public interface IFSMState
    {
        string Name { get; }
        bool TryEnter(params object[] param);
        void OnEnter(params object[] param);
        void OnExit();
    }
}
