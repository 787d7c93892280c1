/*
 * Runs a falling rock-paper-scissors game. Each frame, Update advances a shared Timer and plays a
 * 3-second countdown. It spawns a new enemy hand at HandCreater once the newest one has fallen one
 * slot spacing, slows the fall while more than 4 hands are stacked, and handles the bonus pause
 * and the double-Escape quit. Click handlers throw player hands that carry HandUp, while the
 * falling hands carry Move. Both read Gaming, Pause, Bonus and DownSpeed from the static Instance,
 * so ReStart must run before they update. ReStartGame destroys both hand lists before calling
 * ReStart.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using DG.Tweening;
using AssemblyCSharp;

public class HandGameControl : MonoBehaviour
{
	/// <summary>
	/// Static handle read by Move, HandUp, SetUpControl and SetupPanel; it is assigned in ReStart,
	/// so it stays null until Start has run.
	/// </summary>
	public static HandGameControl Instance;
	/// <summary>
	/// Persisted under the "NumOfGame" PlayerPrefs key and incremented once per ReStart;
	/// ReMusicVolume treats a stored value of 1 as the first game.
	/// </summary>
	public int NumOfGame;
	//所有手
	public List<GameObject> HandList;
	/// <summary>
	/// Player-thrown hands in throw order; Move.OnTriggerEnter treats index 0, the oldest, as the
	/// hand that just collided.
	/// </summary>
	public List<GameObject> SelfHandList;
	public Transform TopHandCanvas;
	public Transform BackgroundCanvas;
	public Transform HandCreater;
	public Transform SelfHandCreater;
	/// <summary>
	/// Needs at least three entries: slots 0 to 2 place the starting hands, and the distance
	/// between slots 0 and 1 is the spawn spacing used in Update.
	/// </summary>
	public Transform[] HandCanvas;
	//是否下落
	public bool Down;
	/// <summary>
	/// Marks that DownSpeed is currently reduced by AddSpeed, so the cut is applied once and undone
	/// once.
	/// </summary>
	public bool Slow;
	/// <summary>
	/// HandUp moves thrown hands only while this is true, and spacing-based spawning also requires
	/// it.
	/// </summary>
	public bool Gaming;
	//是否暂停
	public bool Pause;
	/// <summary>
	/// Raised and cleared inside a single Move.OnTriggerEnter call, to signal that a replacement
	/// hand was put at HandList[0].
	/// </summary>
	public bool Lose;
	//是否显示倒计时
	public bool ShowSurplus;
	//是否刷新记录
	public bool RefreshRecord;
	public bool CanShotHand;
	public bool InGamePage;
	public bool ReadyExitGame;
	//类型
	public float HandType;
	//下落速度
	public float DownSpeed;
	/// <summary>
	/// The slowdown is undone only while DownSpeed is still above this value.
	/// </summary>
	public float BasicSpeed;
	//计时器
	public float Timer;
	//间歇射手的时间
	public float ShotHandCT;
	public float ExitTimer;
	//记录
	public int CurrentScroes;
	public int HighScroes;
	public int ComboNum;
	//当前经验值
	public int CurrentExperienceNum;
	public int BonusScores;
	//是否奖励
	public bool Bonus;
	public float BonusTimer;
	//加速度
	public float AddSpeed;
	//等级加速度
	public float LevelAddSpeed;
	public Text CSText;
	public Text HSText;
	//当前等级
	public Text EVText;
	public Text CbText;
	public GameObject GameOverCanvas;
	public GameObject SurplusNum;
	//当前游戏经验值
	public Image ExperienceVolume;
	//等级逼近效果
	public Image SpecialEffects;
	//Combo
	public Image ComboImage;
	//等级逼近效果图片处于开始状态的位置
	public Transform SEStartPos;
	//等级逼近效果图片处于结束状态的位置
	public Transform SEEndPos;
	public Vector3 SEInitScale;
	public Vector3 HandSize;
	//每次逼近增加的距离
	public float SEMoveDistance;
	//经验值
	public float TotalExperience;
	/// <summary>
	/// Raised by one per win in Move; going past TotalExperience triggers a level-up.
	/// </summary>
	public float CurrentExperience;
	public Button SetupBtn;
	public List<Button> BasicHand;
	public AudioSource GameBGMusic;
	public AudioSource BtnMusic;
	public AudioSource CollisionMusic;
	public Text HighScores;

	// Use this for initialization
	void Start ()
	{
		ReStart ();
	}


	// Update is called once per frame
	void Update ()
	{
		// Cleared by SetupClick and by a BottomLine hit, so the settings view and game over freeze
		// spawning, slowdown and exit handling.
		if (InGamePage) {
			Timer += Time.deltaTime;
			//设置长达3秒的暂停时间，调试好数字之前不下落，还设置了开局倒计时
			if (Timer < 4f && ShowSurplus) {
				StartCutdown ();
			}
			// Down is a one-shot flag set when the countdown ends or on the first click; it is
			// consumed here to start play.
			if (Down) {
				Pause = false;
				Down = false;
				Gaming = true;
			}

			//如果当前手牌列表为空或固定间隔生成新手牌
			if (HandList.Count == 0 || (Gaming && Mathf.Abs (HandList [HandList.Count - 1].transform.localPosition.y - HandCreater.localPosition.y) > Mathf.Abs (HandCanvas [1].transform.localPosition.y - HandCanvas [0].transform.localPosition.y))) {
				CreateOtherHands ();
			}
		
			//如果手牌堆积过多，减缓下落速度
			if (HandList.Count > 4 && !Slow) {
				// Example: 150 drops to 100 while more than 4 hands are stacked, then returns to
				// 150 when 4 or fewer remain.
				Slow = true;
				DownSpeed -= AddSpeed;
			} else if (HandList.Count <= 4 && Slow && DownSpeed > BasicSpeed) {
				Slow = false;
				DownSpeed += AddSpeed;
			}

			//奖励机制，经验值条增满后暂停下落
			if (Bonus && !ShowSurplus) {
				// Move also stops on Bonus directly; the bonus ends after 3 seconds or as soon as
				// fewer than 4 hands remain.
				Pause = true;
				BonusTimer += Time.deltaTime;
				if (BonusTimer > 3f || HandList.Count < 4) {
					BonusTimer = 0;
					Pause = false;
					Bonus = false;
				}
			}

			//退出游戏确认
			if (Input.GetKeyDown (KeyCode.Escape)) {
				// The first press only arms the exit and starts ExitTimer.
				ReadyExitGame = true;
				VelnoVia.ShowFloatMsg (LangUtil.GetText ("clickagain"));
			}
			if (ReadyExitGame) {
				ExitTimer += Time.deltaTime;
			}
			// Requiring more than 0.3 seconds keeps the arming press from quitting on the same
			// frame; a second press within 3 seconds quits.
			if (ExitTimer > 0.3f && ExitTimer < 3f && Input.GetKeyDown (KeyCode.Escape)) {
				Application.Quit ();
			}
			if (ExitTimer > 3f) {
				ReadyExitGame = false;
				ExitTimer = 0;
			}
		}
	}
	//游戏刷新
	public void ReStart ()
	{
		Timer = 0;
		ShotHandCT = 0.1f;
		// Starting fall speed in canvas units per second at a 1920-pixel screen height; Move
		// scales it to the real height.
		DownSpeed = 150;
		AddSpeed = 50f;
		LevelAddSpeed = 15f;
		BasicSpeed = 2;
		InGamePage = true;
		Lose = false;
		// Holds hands still until StartCutdown or the first click releases them.
		Pause = true;
		Gaming = false;
		Slow = false;
		Instance = this;
		Down = false;
		RefreshRecord = false;
		ShowSurplus = true;
		CanShotHand = true;
		ReadyExitGame = false;
		SEInitScale = new Vector3 (2, 2, 1);
		HandSize = new Vector3 (1.15f, 1.15f, 1f);
		HighScores.text = LangUtil.GetText ("HighScores");
		// ShowBasicHand indexes HandList from 0, so the list must be empty here; Start begins with
		// it empty and ReStartGame clears it.
		ShowBasicHand ();
		ReBlood ();
		ReText ();
		ReBonus ();


		// PlayerPrefs.GetInt returns 0 for a missing key, so the first game stores 1.
		NumOfGame = PlayerPrefs.GetInt ("NumOfGame");
		NumOfGame++;
		PlayerPrefs.SetInt ("NumOfGame", NumOfGame);

		// Runs after the count is saved, because ReMusicVolume reads that key back.
		ReMusicVolume ();
	}
	//设置倒计时
	public void StartCutdown ()
	{
		SurplusNum.SetActive (true);
		// Shows "Surplus3" for 0–1 s, "Surplus2" for 1–2 s and "Surplus1" for 2–3 s of Timer.
		if (Timer > 0 && Timer < 1f) {
			SurplusNum.GetComponent<Image> ().sprite = ResManager.Instance.LoadSprite ("Surplus3");
		} else if (Timer > 1f && Timer < 2f) {
			SurplusNum.GetComponent<Image> ().sprite = ResManager.Instance.LoadSprite ("Surplus2");
		} else if (Timer > 2f && Timer < 3f) {
			SurplusNum.GetComponent<Image> ().sprite = ResManager.Instance.LoadSprite ("Surplus1");
		} else if (Timer >= 3f) {
			// Reaching 3 seconds releases play exactly as a first click would.
			Down = true;
			ShowSurplus = false;
			Pause = false;
			SurplusNum.SetActive (false);
		}
	}
	//奖励刷新
	public void ReBonus ()
	{
		Bonus = false;
		BonusTimer = 0;
		BonusScores = 10;
	}
	//随机生成初始三手牌
	public void ShowBasicHand ()
	{
		// Falling hands get a trigger collider and a gravity-free Rigidbody, so contacts raise
		// OnTriggerEnter without physics pushing them.
		for (int i = 0; i < 3; i++) {
			// The int overload excludes the maximum, so each value 0, 1 or 2 picks exactly one
			// prefab.
			HandType = UnityEngine.Random.Range (0, 3);
			if (HandType == 0) {
				HandList.Add (ResManager.Instance.LoadPrefab ("PaperHand"));
			}
            
			if (HandType == 1) {
				HandList.Add (ResManager.Instance.LoadPrefab ("ScissorsHand"));
			}
            
			if (HandType == 2) {
				HandList.Add (ResManager.Instance.LoadPrefab ("RockHand"));
			}
            
			HandList [i].transform.SetParent (TopHandCanvas);
			HandList [i].transform.localPosition = HandCanvas [i].transform.localPosition;
			HandList [i].transform.localScale = HandSize;
			HandList [i].gameObject.AddComponent<Move> ();
			HandList [i].GetComponent<BoxCollider> ().isTrigger = true;
			HandList [i].AddComponent<Rigidbody> ().useGravity = false;
		}
	}
	//音效控制
	public void ReMusicVolume ()
	{
		// On the first game the sound is forced on; after that, the stored 0 or 1 becomes the
		// volume of all three sources.
		if (PlayerPrefs.GetInt ("NumOfGame") == 1) {
			PlayerPrefs.SetInt ("MusicVolume", 1);
			print ("NumOfGame:" + PlayerPrefs.GetInt ("NumOfGame"));
		}
		GameBGMusic.volume = PlayerPrefs.GetInt ("MusicVolume");
		CollisionMusic.volume = PlayerPrefs.GetInt ("MusicVolume");
		BtnMusic.volume = PlayerPrefs.GetInt ("MusicVolume");
	}

	public void ReBlood ()
	{
		//刷新当前经验
		SpecialEffects.transform.localPosition = SEStartPos.transform.localPosition;
		CurrentExperience = 0;
		// Level 1 needs 10 points; Move adds 10 to this on each level-up.
		TotalExperience = 10;
		ExperienceVolume.fillAmount = CurrentExperience / TotalExperience;
	}
	//刷新分数记录
	public void ReText ()
	{
		CurrentExperienceNum = 1;
		CurrentScroes = 0;
		ComboNum = 0;
		// Shows the stored best score next to a fresh score of 0 and level 1.
		HSText.text = string.Empty + PlayerPrefs.GetInt ("HighScroes");
		CSText.text = string.Empty + CurrentScroes;
		EVText.text = string.Empty + CurrentExperienceNum;
	}
	//创建新手
	public void CreateOtherHands ()
	{
		HandType = UnityEngine.Random.Range (0, 3);
		if (HandType == 0) {
			HandList.Add (ResManager.Instance.LoadPrefab ("PaperHand"));
		}
            
		if (HandType == 1) {
			HandList.Add (ResManager.Instance.LoadPrefab ("ScissorsHand"));
		}
            
		if (HandType == 2) {
			HandList.Add (ResManager.Instance.LoadPrefab ("RockHand"));
		}
        
		HandList [HandList.Count - 1].transform.SetParent (TopHandCanvas);
		// The new hand is the last list element, placed at the spawn point above the stack.
		HandList [HandList.Count - 1].transform.localPosition = HandCreater.transform.localPosition;
		HandList [HandList.Count - 1].AddComponent<Move> ();
		HandList [HandList.Count - 1].GetComponent<BoxCollider> ().isTrigger = true;
		HandList [HandList.Count - 1].AddComponent<Rigidbody> ().useGravity = false;
		HandList [HandList.Count - 1].transform.localScale = HandSize;
	}
	//手牌控制函数
	public void PaperClick ()
	{
		//首选开局下落
		if (!Gaming) {
			// Clicking during the countdown skips the rest of it.
			Down = true;
			ShowSurplus = false;
			Pause = false;
			SurplusNum.SetActive (false);
		}
		//点击出手
		if (Timer > ShotHandCT && CanShotHand) {
			Timer = 0;
			SelfHandList.Add (ResManager.Instance.LoadPrefab ("PaperHand"));
			SelfHandList [SelfHandList.Count - 1].transform.SetParent (TopHandCanvas);
			SelfHandList [SelfHandList.Count - 1].transform.localPosition = SelfHandCreater.transform.localPosition;
			SelfHandList [SelfHandList.Count - 1].transform.localScale = HandSize;
			SelfHandList [SelfHandList.Count - 1].AddComponent<HandUp> ();
			// Thrown hands get no Rigidbody; their triggers fire through the Rigidbody on the
			// falling hands.
			SelfHandList [SelfHandList.Count - 1].GetComponent<BoxCollider> ().isTrigger = true;
            
		}
	}
	//剪刀出手
	public void ScissorsClick ()
	{
		//首选开局下落
		if (!Gaming) {
			// Same early start as PaperClick.
			Down = true;
			ShowSurplus = false;
			Pause = false;
			SurplusNum.SetActive (false);
		}
		//点击出手
		if (Timer > ShotHandCT && CanShotHand) {
			Timer = 0;
			SelfHandList.Add (ResManager.Instance.LoadPrefab ("ScissorsHand"));
			SelfHandList [SelfHandList.Count - 1].transform.SetParent (TopHandCanvas);
			SelfHandList [SelfHandList.Count - 1].transform.localPosition = SelfHandCreater.transform.localPosition;
			SelfHandList [SelfHandList.Count - 1].transform.localScale = HandSize;
			SelfHandList [SelfHandList.Count - 1].AddComponent<HandUp> ();
			SelfHandList [SelfHandList.Count - 1].GetComponent<BoxCollider> ().isTrigger = true;
		}
	}
	//石头出手
	public void RockClick ()
	{
		//首选开局下落
		if (!Gaming) {
			// Same early start as PaperClick.
			Down = true;
			Pause = false;
			ShowSurplus = false;
			SurplusNum.SetActive (false);
		}
		//点击出手
		if (Timer > ShotHandCT && CanShotHand) {
			Timer = 0;
			SelfHandList.Add (ResManager.Instance.LoadPrefab ("RockHand"));
			SelfHandList [SelfHandList.Count - 1].transform.SetParent (TopHandCanvas);
			SelfHandList [SelfHandList.Count - 1].transform.localPosition = SelfHandCreater.transform.localPosition;
			SelfHandList [SelfHandList.Count - 1].transform.localScale = HandSize;
			SelfHandList [SelfHandList.Count - 1].AddComponent<HandUp> ();
			SelfHandList [SelfHandList.Count - 1].GetComponent<BoxCollider> ().isTrigger = true;
		} 
	}
	//设置按钮
	public  void SetupClick ()
	{
		UIManager.Instance.OpenView ("handgameSetUp");
		// Stops Move, HandUp and this Update until SetUpControl.BackBtnClick or SetupPanel.Close
		// re-arms the countdown.
		Pause = true;
		InGamePage = false;
		Gaming = false;
		PlayBtnMusic ();
	}
	//重新开始游戏
	public void ReStartGame ()
	{
		// Falling hands and the player's shots still in flight are both destroyed here.
		foreach (GameObject go in HandList) {
			Destroy (go);
		}
		// Clearing before ReStart is needed because ShowBasicHand fills from index 0.
		HandList.Clear ();
		foreach (GameObject go in SelfHandList) {
			Destroy (go);
		}
		SelfHandList.Clear ();
		ReStart ();
		UIManager.Instance.OpenView ("handgame");
	}
	//播放按钮音效
	public void PlayBtnMusic ()
	{
		BtnMusic.Play ();
	}

	public void OnApplicationFocus ()
	{
		// Freezes all hands and re-arms the countdown from zero; Update replays StartCutdown
		// because ShowSurplus is true.
		Pause = true;
		Timer = 0;
		ShowSurplus = true;
		Gaming = false;
	}
}
