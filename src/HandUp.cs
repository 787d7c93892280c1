using UnityEngine;
public class HandUp : MonoBehaviour
{
	//匹配屏幕分辨率高度
	public  float Rate;

	void Start ()
	{
		// Scales the 2000 units per second rise against a 1920-pixel reference height, so for
		// example a 960-pixel screen moves at half speed.
		Rate = Screen.height / 1920f;

	}
	
	// Update is called once per frame
	void Update ()
	{
		//手牌出手
		if (HandGameControl.Instance.Gaming) {
			// Shots freeze while the game is not in the Gaming state, such as during the countdown
			// or with settings open.
			transform.Translate (Vector3.up * 2000f * Time.deltaTime * Rate);
		}
	}
}
