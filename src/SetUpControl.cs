/*
 * Handles the settings panel. Start sets the music button art from the persisted "MusicVolume"
 * value, where 1 means on and 0 off. MusicControl flips sound from the live background volume,
 * saves the new value and applies it to HandGameControl's three sources. BackBtnClick closes the
 * view and re-arms the game's countdown. Every handler uses HandGameControl.Instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetUpControl : MonoBehaviour
{
	//返回按钮
	public Button BackBtn;
	//背景音乐开关按钮
	public Button ControlMusicBtnBG;
	//分享按钮
	public Button ShareBtn;
	public Button MoreGameBtn;
	//音乐图片子按
	public Image MusicBtn;
	public static SetUpControl Instance;

	void Start ()
	{
		Instance = this;
		//显示或着隐藏音乐按钮图标
		if (PlayerPrefs.GetInt ("MusicVolume") == 1) {
			ControlMusicBtnBG.GetComponent<Image> ().sprite = ResManager.Instance.LoadSprite ("OpenMusicBG");
			MusicBtn.sprite = ResManager.Instance.LoadSprite ("NormalMusic");
		} else if (PlayerPrefs.GetInt ("MusicVolume") == 0) {
			ControlMusicBtnBG.GetComponent<Image> ().sprite = ResManager.Instance.LoadSprite ("CloseMusicBg");
			MusicBtn.sprite = ResManager.Instance.LoadSprite ("CloseMusic");
		}
	}

	// Update is called once per frame
	void Update ()
	{
	}
	//返回按钮
	public void BackBtnClick ()
	{
		UIManager.Instance.DestroyView ("handgameSetUp");
		HandGameControl.Instance.InGamePage = true;
		// A zero Timer with ShowSurplus set makes HandGameControl replay the 3-2-1 countdown;
		// Pause stays true until it ends.
		HandGameControl.Instance.Timer = 0;
		HandGameControl.Instance.ShowSurplus = true;
		HandGameControl.Instance.PlayBtnMusic ();
	}
	//背景音乐开关
	public void MusicControl ()
	{
		HandGameControl.Instance.PlayBtnMusic ();
		// The toggle follows the live volume, which ReMusicVolume set from the same preference.
		if (HandGameControl.Instance.GameBGMusic.volume > 0) {
			ControlMusicBtnBG.GetComponent<Image> ().sprite = ResManager.Instance.LoadSprite ("CloseMusicBg");
			MusicBtn.sprite = ResManager.Instance.LoadSprite ("CloseMusic");
			PlayerPrefs.SetInt ("MusicVolume", 0);
		} else {
			ControlMusicBtnBG.GetComponent<Image> ().sprite = ResManager.Instance.LoadSprite ("OpenMusicBG");
			MusicBtn.sprite = ResManager.Instance.LoadSprite ("NormalMusic");
			PlayerPrefs.SetInt ("MusicVolume", 1);
		}
		HandGameControl.Instance.GameBGMusic.volume = PlayerPrefs.GetInt ("MusicVolume");
		HandGameControl.Instance.BtnMusic.volume = PlayerPrefs.GetInt ("MusicVolume");
		HandGameControl.Instance.CollisionMusic.volume = PlayerPrefs.GetInt ("MusicVolume");
	}

	//分享按钮
	public void ShareClick ()
	{
		VelnoVia.ShareUrl (LangUtil.GetText ("share_msg"), LangUtil.GetText ("share_title"));
		HandGameControl.Instance.PlayBtnMusic ();
	}
	//友链按钮
	public void OtherGameClick ()
	{
		AssemblyCSharp.Util.ShowOtherGames ();
		HandGameControl.Instance.PlayBtnMusic ();
	}
}
