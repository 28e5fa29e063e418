/*
 * A settings panel reused in three contexts, given by the SettingType in the first open parameter.
 * The type decides which buttons and toggles are visible, and the click handlers check it again
 * before sending adventure or battle requests. The two toggles write straight through to the audio
 * manager's switches.
 */
using Framework;
using Framework.UI;
using UnityEngine;
using UnityEngine.UI;

public class PanelGameSetting : UIPanel
{
    public enum SettingType
    {
        Battle,
        Adventure,
        Main,
    }

    public Toggle toggleMusic;
    public Toggle toggleSound;
    public Button btnClose;
    public Button btnLeave;
    public Button btnGiveup;
    public Button btnSuicide;
    public GameObject version;

    SettingType _type;

    protected override void Awake()
    {
        base.Awake();

        toggleMusic.onValueChanged.AddListener(OnToggleMusic);
        toggleSound.onValueChanged.AddListener(OnToggleSound);
        btnLeave.onClick.AddListener(OnBtnLeaveClick);
        btnGiveup.onClick.AddListener(OnBtnGiveupClick);
        btnSuicide.onClick.AddListener(OnBtnSuicideClick);
        btnClose.onClick.AddListener(OnClose);
    }

    public override void OnOpen(params object[] param)
    {
        base.OnOpen(param);

        // Visibility by type: Adventure shows leave, give up and both toggles; Battle shows only
        // suicide; Main shows the version object and both toggles.
        _type = (SettingType)param[0];

        btnLeave.gameObject.SetActive(_type == SettingType.Adventure);
        btnGiveup.gameObject.SetActive(_type == SettingType.Adventure);
        btnSuicide.gameObject.SetActive(_type == SettingType.Battle);
        version.gameObject.SetActive(_type == SettingType.Main);
        toggleMusic.gameObject.SetActive(_type == SettingType.Main || _type == SettingType.Adventure);
        toggleSound.gameObject.SetActive(_type == SettingType.Main || _type == SettingType.Adventure);

        // These values are set after the handlers were attached in Awake, so a change here also
        // runs OnToggleMusic and OnToggleSound, which write back the value just read.
        toggleMusic.isOn = SingletonBehaviour<AudioManager>.inst.bgmSwitch;
        toggleSound.isOn = SingletonBehaviour<AudioManager>.inst.soundSwitch;
    }

    private void OnToggleMusic(bool isOn)
    {
        SingletonBehaviour<AudioManager>.inst.bgmSwitch = isOn;
    }

    private void OnToggleSound(bool isOn)
    {
        SingletonBehaviour<AudioManager>.inst.soundSwitch = isOn;
    }

    private void OnBtnLeaveClick()
    {
        if (_type == SettingType.Adventure)
        {
            SingletonTemplate<ModelAdventure>.inst.C2SPauseAdventure();
        }
    }

    private void OnBtnGiveupClick()
    {
        if (_type == SettingType.Adventure)
        {
            SingletonTemplate<ModelAdventure>.inst.C2SGiveUpAdventure();
        }
    }

    private void OnBtnSuicideClick()
    {
        if (_type == SettingType.Battle)
        {
            SingletonTemplate<ModelBattle>.inst.C2SBattleSuicide();
        }
        // Unlike leave and give up, this handler closes the panel whatever the type.
        OnClose();
    }
}
