/*
 * Fades an NGUI panel's alpha, either per frame or instantly, and raises the base events when a
 * timed fade finishes.
 */
using UnityEngine;
using System;

public class UISpriteTweenAlpha : TweenAlphaBase
{
	public UIPanel UISpriteTweenPanel;
	
	/// <summary>
	/// Moves alpha by 2 per second toward the limit. Alpha can step past the limit, for example
	/// 0.95 + 0.1 = 1.05; the next frame snaps it to maxTween, and the exact match then ends the
	/// fade and fires the event.
	/// </summary>
	void Update()
	{
		if(!_isActive)
			return;
		
		if(_show)
		{
			UISpriteTweenPanel.alpha = UISpriteTweenPanel.alpha > maxTween ? maxTween : UISpriteTweenPanel.alpha + Time.deltaTime * 2f;
			if(UISpriteTweenPanel.alpha == maxTween)
			{
				_isActive = false;
				OnTweenAlphaObjectShowComplete(EventArgs.Empty);
			}
		}
		else
		{
			UISpriteTweenPanel.alpha = UISpriteTweenPanel.alpha < minTween ? minTween : UISpriteTweenPanel.alpha - Time.deltaTime * 2f;
			if(UISpriteTweenPanel.alpha == minTween)
			{
				_isActive = false;
				OnTweenAlphaObjectHideComplete(EventArgs.Empty);
			}
		}
	}
	
	public override void Show()
	{
		_isActive = true;
		_show = true;
	}
	
	/// <summary>
	/// The instant variants set alpha directly. They leave _isActive unchanged and raise no events.
	/// </summary>
	public override void ShowWithOutDelay()
	{		
		UISpriteTweenPanel.alpha = 1f;
	}
	
	/// <summary>
	/// A partial hide that fades down to 0.2.
	/// </summary>
	public override void Hide()
	{
		_isActive = true;
		_show = false;
		minTween = 0.2f;
	}
	
	public override void HideWithOutDelay()
	{
		UISpriteTweenPanel.alpha = 0f;
	}
	
	/// <summary>
	/// A full hide that fades down to 0.
	/// </summary>
	public override void HideFully()
	{
		_isActive = true;
		_show = false;
		minTween = 0f;
	}
	
	public override void HideFullyWithOutDelay()
	{
		minTween = 0f;
		UISpriteTweenPanel.alpha = 0f;
	}
}
