/*
 * Game states for the framework's state machine, each opening its own panels when entered. Every
 * state's OnExit kills all tweens, closes every panel and unlocks assets, so a state keeps only
 * what its own OnEnter opens. Init sets up payment, loads every config table and moves straight on
 * to Login. Main and Adventure show the loading panel first and open their panels only from its
 * callback, while Battle opens its panels at once.
 */
using DG.Tweening;
using Framework;
using Framework.Config;
using Framework.UI;
using System;
using System.Reflection;
using UnityEngine;

public abstract class GameStateBase : IFSMState
{
    public abstract string Name { get; }

    public virtual void OnEnter(params object[] param){}

    public virtual void OnExit()
    {
        // Passing false kills running tweens without completing them.
        DOTween.KillAll(false);
        SingletonTemplate<PanelManager>.inst.CloseAll();
        SingletonTemplate<ResourceManager>.inst.UnlockAssets();
    }

    public virtual bool TryEnter(params object[] param)
    {
        // None of the states here override this, so each accepts any parameters.
        return true;
    }

    public virtual void Update(){}
}

public class GameStateMain : GameStateBase
{
    public override string Name { get { return GameState.Main; } }

    public override void OnEnter(params object[] param)
    {
        base.OnEnter(param);
        
        SingletonTemplate<PanelManager>.inst.OpenPanel<PanelLoading>();
        // The state's panels open only from this callback, and param is passed on to it unchanged.
        SingletonTemplate<PanelManager>.inst.GetPanel<PanelLoading>().ShowFakeLoading(()=>{
            DoEnter(param);
        },0.5f);
    }

    void DoEnter(params object[] param)
    {
        // param[0], when present, must be a bool; a Main entry with no parameters counts as coming
        // from battle, and PanelMain receives that flag.
        var fromBattle = param.Length > 0 ? (bool)param[0] : true;
        SingletonTemplate<PanelManager>.inst.OpenPanel<PanelMain>(fromBattle);

        // param[1], when present, must be a Type, and that panel opens over the main panel; for
        // example, (false, typeof(PanelCardBag)) also opens the bag.
        if (param.Length > 1)
        {
            Type panelType = (Type)param[1];
            SingletonTemplate<PanelManager>.inst.OpenPanel(panelType);
        }
            
        if (GameManager.inst.enableGM)
            PanelManager.inst.OpenPanel<PanelGM>();

        // A hero still selected in the hero ground model, or a task reward still held, reopens its
        // panel on each entry to Main.
        if (SingletonTemplate<ModelHeroGround>.inst.info.SelectHero != null)
            SingletonTemplate<PanelManager>.inst.OpenPanel<PanelHeroGroundSave>();
            
        if (SingletonTemplate<ModelTask>.inst.reward != null)
            SingletonTemplate<PanelManager>.inst.OpenPanel<PanelTaskReward>();
            
        SingletonTemplate<PanelManager>.inst.OpenPanel<PanelTopMessage>();
        
        SingletonTemplate<ModelGuide>.inst.OpenGuide();
        
        SingletonBehaviour<AudioManager>.inst.PlayBGM("main");

        // Main runs at 30 frames a second, while Adventure and Battle set 60 on entry.
        Application.targetFrameRate = 30;
        
        SingletonBehaviour<PurchaseManager>.inst.ResumeReceipt();
    }
}

public class GameStateAdventure : GameStateBase
{
    public override string Name { get { return GameState.Adventure; } }

    public override void OnEnter(params object[] param)
    {
        base.OnEnter(param);
        
        SingletonTemplate<PanelManager>.inst.OpenPanel<PanelLoading>();
        SingletonTemplate<PanelManager>.inst.GetPanel<PanelLoading>().ShowFakeLoading(()=>{
            DoEnter(param);
        },0.5f);
    }

    void DoEnter(params object[] param)
    {
        SingletonTemplate<PanelManager>.inst.OpenPanel<PanelAdventureMain>();
        
        if (GameManager.inst.enableGM)
            PanelManager.inst.OpenPanel<PanelGM>();
            
        SingletonTemplate<PanelManager>.inst.OpenPanel<PanelTopMessage>();
        
        SingletonTemplate<ModelGuide>.inst.OpenGuide();
        
        Application.targetFrameRate = 60;
    }
}

public class GameStateBattle : GameStateBase
{
    public override string Name { get { return GameState.Battle; } }

    public override void OnEnter(params object[] param)
    {
        base.OnEnter(param);

        // Battle shows no loading panel and ignores param.
        DoEnter(param);
    }

    void DoEnter(params object[] param)
    {
        SingletonTemplate<PanelManager>.inst.OpenPanel<PanelBattle>();
        if (GameManager.inst.enableGM)
            PanelManager.inst.OpenPanel<PanelGM>();
            
        SingletonTemplate<PanelManager>.inst.OpenPanel<PanelTopMessage>();
        
        SingletonTemplate<ModelGuide>.inst.OpenGuide();
        
        Application.targetFrameRate = 60;
    }
}

public class GameStateBattleTest : GameStateBase
{
    public override string Name { get { return GameState.BattleTest; } }
    public override void OnEnter(params object[] param)
    {
        base.OnEnter(param);
        SingletonTemplate<PanelManager>.inst.OpenPanel<PanelBattleTest>();
    }

    public override void OnExit()
    {
        base.OnExit();
        SingletonTemplate<PanelManager>.inst.CloseAll();
    }
}

public class GameStateLogin : GameStateBase
{
    public override string Name { get { return GameState.Login; } }
    public override void OnEnter(params object[] param)
    {
        base.OnEnter(param);
        SingletonTemplate<PanelManager>.inst.OpenPanel<PanelLogin>();
        SingletonTemplate<PanelManager>.inst.OpenPanel<PanelTopMessage>();
    }
}

public class GameStateInit : GameStateBase
{
    public override string Name { get { return GameState.Init; } }

    public override void OnEnter(params object[] param)
    {
        base.OnEnter(param);

        // The SDK and the configs are set up before Login is entered, so the config tables are
        // already filled for the states after it.
        InitSDK();
        InitConfig();

        GameStateManager.inst.EnterState(GameState.Login);
    }

    void InitSDK()
    {
        QuickPay.inst.Init();
    }
    
    void InitConfig()
    {
        // Each type in this assembly that has a ConfigAttribute is loaded from the TextAsset at
        // its path, and a type whose asset is missing is skipped.
        var assembly = Assembly.GetExecutingAssembly();
        var types = assembly.GetTypes();
        foreach (var type in types)
        {
            ConfigAttribute att = Attribute.GetCustomAttribute(type, typeof(ConfigAttribute)) as ConfigAttribute;
            if (att == null)
                continue;

            TextAsset asset = SingletonTemplate<ResourceManager>.inst.LoadAsset<TextAsset>(att.path);
            if (asset == null)
                continue;

            // The row type is found by name: for HeroConfig, type+"Item" gives "HeroConfigItem",
            // because Type.ToString yields the full name including any namespace; assembly.GetType
            // returns null when no such type exists.
            ConfigLoader.Load(asset.text, type, assembly.GetType(type+"Item"));
        }
        
        Debug.Log("loaded all config");
    }
}
