using UnityEngine;
using UnityEngine.UI;

public class SpecialEffectAnimotion : MonoBehaviour
{
	public Sprite[] SEAnimotion;
	public Image SeImage;
	public float Timer;
	public int Count;
	public int Index;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		Timer += Time.deltaTime;
		if (Timer > 0.1) {
			Count++;
			// Loops through five frames at about 10 frames per second, so SEAnimotion needs at
			// least five sprites.
			Index = Count % 5;
			SeImage.sprite = SEAnimotion [Index];
			Timer = 0;
		}
	}
}
