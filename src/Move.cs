/*
 * Drives each falling hand. Every frame it copies DownSpeed, Pause and Bonus from
 * HandGameControl.Instance and moves down at a speed scaled to screen height. OnTriggerEnter
 * settles contact with a thrown hand or the bottom line. A losing throw adds a hand of the thrown
 * type below the stack. A winning throw destroys both hands and updates combo, score, experience,
 * level and speed. A BottomLine hit ends the game. The code relies on HandList[0] being the lowest
 * falling hand and SelfHandList[0] the oldest thrown one.
 */
using UnityEngine;
using System.Collections.Generic;
//手牌向下移动
public class Move : MonoBehaviour
{
	/// <summary>
	/// Each hand's Start overwrites this, so it refers to the hand started most recently.
	/// </summary>
	public static Move Instance;
	//手牌出手定时器
	public float Timer;
	//下落速度
	public float DownSpeed;
	//匹配屏幕分辨率高度
	public float Rate;
	//是否减缓下落速度
	public bool Slow;
	//是否开局暂停
	public bool Pause;
	public bool Bonus;

	void Start ()
	{
		Instance = this;
		Slow = false;
		DownSpeed = 2;
		// Hands stay still until the first Update copies the controller's flags.
		Pause = true;
		Bonus = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		//获取游戏控制脚本里下落速度和暂停变量
		DownSpeed = HandGameControl.Instance.DownSpeed;
		Pause = HandGameControl.Instance.Pause;
		Bonus = HandGameControl.Instance.Bonus;
		//游戏暂停不下落，暂停结束后开始下落
		if (!Pause && !Bonus) {
			// Example: on a 960-pixel-high screen Rate is 0.5, so a DownSpeed of 150 moves 75
			// units per second.
			Rate = Screen.height / 1920f;
			transform.Translate (Vector3.down * DownSpeed * Time.deltaTime * Rate);
		}
	}
	//手牌碰撞监测
	void OnTriggerEnter (Collider hand)
	{
		// The collision sound plays for every trigger contact, including ties and the bottom line.
		HandGameControl.Instance.CollisionMusic.Play ();
		//自己出的手牌输掉时，在手牌列表底部补一张同类手牌
		if (hand.tag == "Paper" && gameObject.tag == "Scissors") {
			// The player's hand lost. A new falling hand of the player's type ends up at
			// HandList[0], the bottom of the stack.
			HandGameControl.Instance.HandList.Insert (0, HandGameControl.Instance.SelfHandList [0]);
			HandGameControl.Instance.HandList [0] = ResManager.Instance.LoadPrefab ("PaperHand");
			HandGameControl.Instance.Lose = true;
		} else if (hand.tag == "Scissors" && gameObject.tag == "Rock") {
			HandGameControl.Instance.HandList.Insert (0, HandGameControl.Instance.SelfHandList [0]);
			HandGameControl.Instance.HandList [0] = ResManager.Instance.LoadPrefab ("ScissorsHand");
			HandGameControl.Instance.Lose = true;
		} else if (hand.tag == "Rock" && gameObject.tag == "Paper") {
			HandGameControl.Instance.HandList.Insert (0, HandGameControl.Instance.SelfHandList [0]);
			HandGameControl.Instance.HandList [0] = ResManager.Instance.LoadPrefab ("RockHand");
			HandGameControl.Instance.Lose = true;
		}
		if (HandGameControl.Instance.Lose) {
			HandGameControl.Instance.HandList [0].transform.SetParent (HandGameControl.Instance.TopHandCanvas);
			HandGameControl.Instance.HandList [0].transform.localScale = new Vector3 (1, 1, 1);
			// The replacement sits 140 units below the previous lowest hand, which is now at index
			// 1, and gets Move and a Rigidbody like spawned hands.
			HandGameControl.Instance.HandList [0].transform.localPosition = new Vector3 (HandGameControl.Instance.HandList [1].transform.localPosition.x, HandGameControl.Instance.HandList [1].transform.localPosition.y - 140f);
			HandGameControl.Instance.HandList [0].AddComponent<Move> ();
			HandGameControl.Instance.HandList [0].AddComponent<Rigidbody> ().useGravity = false;
			HandGameControl.Instance.Lose = false;
		}
		//打败对方得分
		if ((gameObject.tag == "Paper" && hand.tag == "Scissors") || (gameObject.tag == "Scissors" && hand.tag == "Rock") || (gameObject.tag == "Rock" && hand.tag == "Paper")) {
			HandGameControl.Instance.ComboNum++;
			// The combo display appears from the second win in a row onward.
			if (HandGameControl.Instance.ComboNum >= 2) {
				HandGameControl.Instance.ComboImage.gameObject.SetActive (true);
				ComboTextScale.Instance.Enough = false;
				ComboTextScale.Instance.InitSize = true;
				HandGameControl.Instance.CbText.text = string.Empty + HandGameControl.Instance.ComboNum;
			}
			Destroy (hand.gameObject);
			Destroy (gameObject);
			// Removes index 0, the lowest falling hand, which is taken to be this one.
			HandGameControl.Instance.HandList.Remove (HandGameControl.Instance.HandList [0]);
			HandGameControl.Instance.CurrentScroes++;
			HandGameControl.Instance.CSText.text = string.Empty + HandGameControl.Instance.CurrentScroes;
			HandGameControl.Instance.CurrentExperience++;
			//得分后的等级进度条增长机制
			if (HandGameControl.Instance.CurrentExperience == HandGameControl.Instance.TotalExperience + 1) {
				HandGameControl.Instance.Bonus = true;
			}
			HandGameControl.Instance.ExperienceVolume.fillAmount = HandGameControl.Instance.CurrentExperience / HandGameControl.Instance.TotalExperience;
			if (HandGameControl.Instance.CurrentExperience == 1) {
				// Set only on the first point of a level, so each point moves the effect by
				// 1/TotalExperience of the track: a tenth at level 1, a twentieth at level 2.
				HandGameControl.Instance.SEMoveDistance = HandGameControl.Instance.ExperienceVolume.fillAmount * Mathf.Abs (HandGameControl.Instance.SEStartPos.localPosition.y - HandGameControl.Instance.SEEndPos.localPosition.y);
			}
			// The narrow bands make this fire at about 80% and 90% fill, e.g. 8 and 9 of 10,
			// nudging the effect right by 15 and stretching it by 1.
			if ((HandGameControl.Instance.ExperienceVolume.fillAmount >= 0.8f && HandGameControl.Instance.ExperienceVolume.fillAmount < 0.81f) || (HandGameControl.Instance.ExperienceVolume.fillAmount >= 0.9f && HandGameControl.Instance.ExperienceVolume.fillAmount < 0.91f)) {
				HandGameControl.Instance.SpecialEffects.transform.localPosition = new Vector3 (HandGameControl.Instance.SpecialEffects.transform.localPosition.x + 15, HandGameControl.Instance.SpecialEffects.transform.localPosition.y);
				HandGameControl.Instance.SpecialEffects.transform.localScale = new Vector3 (HandGameControl.Instance.SpecialEffects.transform.localScale.x, HandGameControl.Instance.SpecialEffects.transform.localScale.y + 1, 1);
			}
			HandGameControl.Instance.SpecialEffects.transform.localPosition = new Vector3 (HandGameControl.Instance.SpecialEffects.transform.localPosition.x, HandGameControl.Instance.SpecialEffects.transform.localPosition.y + HandGameControl.Instance.SEMoveDistance);
			// Level-up: the target grows by 10, experience and the effect reset, and speed rises
			// by level × LevelAddSpeed, e.g. level 2 adds 30 (150 to 180).
			if (HandGameControl.Instance.CurrentExperience > HandGameControl.Instance.TotalExperience) {
				HandGameControl.Instance.TotalExperience += 10;
				HandGameControl.Instance.CurrentExperience = 0;
				HandGameControl.Instance.SpecialEffects.transform.localScale = HandGameControl.Instance.SEInitScale;
				HandGameControl.Instance.ExperienceVolume.fillAmount = HandGameControl.Instance.CurrentExperience / HandGameControl.Instance.TotalExperience;
				HandGameControl.Instance.SpecialEffects.transform.localPosition = HandGameControl.Instance.SEStartPos.transform.localPosition;
				HandGameControl.Instance.CurrentExperienceNum++;
				HandGameControl.Instance.EVText.text = string.Empty + HandGameControl.Instance.CurrentExperienceNum;
				HandGameControl.Instance.DownSpeed += HandGameControl.Instance.CurrentExperienceNum * HandGameControl.Instance.LevelAddSpeed;
			}
		}
		//非Combo状态将倍数归零
		else {
			// Any contact that is not a player win, including ties, losses and the bottom line,
			// breaks the combo.
			HandGameControl.Instance.ComboNum = 0;
			HandGameControl.Instance.ComboImage.gameObject.SetActive (false);
		}
		//与下平台触碰
		if (hand.tag == "BottomLine") {
			// Game over: falling and spawning stop, and the end view opens in both branches.
			HandGameControl.Instance.Pause = true;
			HandGameControl.Instance.InGamePage = false;
			HandGameControl.Instance.HighScroes = PlayerPrefs.GetInt ("HighScroes");
			//分数比历史记录高，刷新历史记录
			if (HandGameControl.Instance.CurrentScroes > HandGameControl.Instance.HighScroes) {
				// A new best score is saved, and RefreshRecord is flagged before the end view
				// opens.
				PlayerPrefs.SetInt ("HighScroes", HandGameControl.Instance.CurrentScroes);
				HandGameControl.Instance.RefreshRecord = true;
				UIManager.Instance.OpenView ("EndScroes");
			} else {
				UIManager.Instance.OpenView ("EndScroes");
			}
		}
		//手牌自己的逻辑
		if (hand.tag == "Paper" || hand.tag == "Scissors" || hand.tag == "Rock") {
			// In every outcome against a hand, the oldest thrown hand is destroyed and dropped
			// from the list.
			Destroy (HandGameControl.Instance.SelfHandList [0]);
			HandGameControl.Instance.SelfHandList.Remove (HandGameControl.Instance.SelfHandList [0]);
		}
	}
}
