/*
 * Main menu screen: it localizes the texts and title sprite, toggles music, and opens or closes
 * the upgrade and store panels. Play goes out as a broadcast, and login goes through the game
 * center plugin. The store also opens on any DoOpenStore broadcast, such as one sent for an
 * unaffordable upgrade; that listener lives from Start to OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using MaxGameCenterPlugin;
using TMPro;
using UnityEngine.SceneManagement;
using Omen;
using MaxGameAnalyticsPlugin;

public class UIMainMenu : MonoBehaviour
{
    public GameObject UIMenuUpgrade;

    public UIStore UIStoreObj;

    public Button MusicSwitchBtn;

    public GameObject AdsAndGameCenter;

    public Image GameTitle;

    public List<TextMeshProUGUI> LanguageTextList = new List<TextMeshProUGUI>();

    public List<Sprite> ListTileSprite = new List<Sprite>();

    void Start()
    {
        Omen.NotificationDelegateCenter.DefaultCenter.addEventListener(EventsManager.DoOpenStore, doOpenStore);

        if (UIMenuUpgrade)
        {
            this.UIMenuUpgrade.SetActive(false);
        }

        updateLanguage();

        // The block is shown only while _isFirst is set, and clearing it here hides the block the
        // next time Start runs.
        if (AdsAndGameCenter)
        {
            AdsAndGameCenter.SetActive(GlobalData.SharedInstance()._isFirst);
            GlobalData.SharedInstance()._isFirst = false;
        }
    }

    public void InitMenu()
    {
        UIMenuUpgrade.SetActive(false);
        UIStoreObj.gameObject.SetActive(false);
    }

    void OnDestroy()
    {
        Omen.NotificationDelegateCenter.DefaultCenter.removeEventListener(EventsManager.DoOpenStore, doOpenStore);
    }

    void OnEnable()
    {
        // OnEnable can run before Start and before LanguageUtils exists, so it returns early in
        // that case and Start's call to updateLanguage covers it.
        if (LanguageUtils.Instance == null)
        { return;
        }

        LanguageUtils.Instance.UpdateLanauage(LanguageTextList);
        // 从多语言表中读取图片

        if (GameTitle)
        {
            // The title sprite list is indexed by the language enum's number, e.g. value 2 picks
            // ListTileSprite[2]. If the list is shorter, the sprite is left as it is.
            int curIndex = (int)LanguageUtils.Instance.CurLanguageType;

            if( curIndex < ListTileSprite.Count)
            {
                GameTitle.sprite = ListTileSprite[curIndex];
            }
        }
    }

    private void updateLanguage()
    {
        if (LanguageUtils.Instance == null)
        { return; }

        LanguageUtils.Instance.UpdateLanauage(LanguageTextList);
        // 从多语言表中读取图片

        if (GameTitle)
        {
            int curIndex = (int)LanguageUtils.Instance.CurLanguageType;

            if (curIndex < ListTileSprite.Count)
            {
                GameTitle.sprite = ListTileSprite[curIndex];
            }
        }
    }

    void Update()
    {

    }

    public void OnClickPlay()
    {
        Omen.NotificationDelegateCenter.DefaultCenter.dispatchEvent(EventsManager.DoEnterGame);
    }

    public void OnClickMusicSwitch()
    {
        // Flips the music flag, saves it, then swaps the button image to match the new state.
        GlobalData.SharedInstance()._musicState = !GlobalData.SharedInstance()._musicState;
        GlobalData.SharedInstance().saveData(VariableKey.MusicState, true);
        OnMusicBtnCallback(MusicSwitchBtn);
    }

    public void OnClickUpgrade()
    {
        if (UIMenuUpgrade)
        {
            this.UIMenuUpgrade.SetActive(true);
        }
    }

    public void OnClickStore()
    {
        this.UIStoreObj.gameObject.SetActive(true);
    }

    public void OnClickCloseStore()
    {
        this.UIStoreObj.gameObject.SetActive(false);
    }

    public void doOpenStore(Omen.Notification data)
    {
        this.UIStoreObj.gameObject.SetActive(true);
    }

    public void OnClickLogin()
    {
        MaxGameCenterPlugin.GameCenterPlugin.Instance.Login();
    }

    /// <summary>
    /// Loads one of two sprites from a Resources folder depending on state; the paths are relative
    /// to Resources and have no extension.
    /// </summary>
    private void OnButtonSwitch(bool state, Button sender, string onname, string closename)
    {
        if (state)
        {
            sender.image.sprite = Resources.Load<Sprite>(onname);
        }
        else
        {
            sender.image.sprite = Resources.Load<Sprite>(closename);
        }
    }

    private void OnMusicBtnCallback(Button sender)
    {
        OnButtonSwitch(GlobalData.SharedInstance()._musicState, sender, "Sprites/Menu/MusicOnBtn", "Sprites/Menu/MusicCloseBtn");
    }

    private void OnSoundBtnCallback(Button sender)
    {
        OnButtonSwitch(GlobalData.SharedInstance()._soundState, sender, "Sprites/Menu/SoundOnBtn", "Sprites/Menu/SoundCloseBtn");
    }
}
