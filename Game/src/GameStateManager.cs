/*
 * Lazily created game-wide state machine: the first read of inst builds it, and Init registers the
 * six game states and then enters GameState.Init.
 */
using Framework;

public class GameStateManager : FSMSystem
{
    private static GameStateManager _inst;
    public static GameStateManager inst
    {
        get
        {
            if(_inst == null)
                _inst = new GameStateManager();
            return _inst;
        }
    }
    /// <summary>
    /// The private constructor forces every caller through inst.
    /// </summary>
    private GameStateManager()
    {
    }
    
    public void Init()
    {
        //注册state
        AddState(new GameStateLogin());
        AddState(new GameStateInit());
        AddState(new GameStateMain());
        AddState(new GameStateAdventure());
        AddState(new GameStateBattle());
        AddState(new GameStateBattleTest());
        
        //进入初始state
        EnterState(GameState.Init);
    }
}
