/*
 * Settings panel view. Closing it returns HandGameControl to the game page and restarts its
 * 3-second countdown, as the back button does.
 */
using UnityEngine;
using DG.Tweening;
public class SetupPanel : ViewBase
{

	public SetupPanel ()
	{
	}
	public override void InitUI (GameObject go)
	{
		base.InitUI (go);
	}
	
	public override void Show ()
	{
		base.Show ();
	}
	
	public override void Close ()
	{
		base.Close ();
		HandGameControl.Instance.InGamePage = true;
		HandGameControl.Instance.Timer = 0;
		HandGameControl.Instance.ShowSurplus = true;
	}
	
}
