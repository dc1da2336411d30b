/*
 * Base class for alpha fade behaviours: shared flags, fade limits and completion events, with
 * virtual methods that do nothing here.
 */
using UnityEngine;
using System;

public class TweenAlphaBase : MonoBehaviour 
{
	/// <summary>
	/// A subclass's per-frame fade reads _show for direction and _isActive for whether a fade is
	/// running.
	/// </summary>
	[HideInInspector]
	public bool _show = false;
	[HideInInspector]
	public bool _isActive = false;
	
	/// <summary>
	/// Upper and lower alpha targets for the fade; by default the hide limit leaves the object 20%
	/// visible.
	/// </summary>
	[HideInInspector]
	public float maxTween = 1f;
	[HideInInspector]
	public float minTween = 0.2f;
				
	public event EventHandler<EventArgs> TweenAlphaObjectShowComplete;
	public event EventHandler<EventArgs> TweenAlphaObjectHideComplete;
	
	/// <summary>
	/// Raises the event only when it has subscribers, with this object as the sender.
	/// </summary>
	protected void OnTweenAlphaObjectShowComplete(EventArgs args)
	{
		if(TweenAlphaObjectShowComplete != null)
		{
			TweenAlphaObjectShowComplete(this, args);
		}
	}
	
	protected void OnTweenAlphaObjectHideComplete(EventArgs args)
	{
		if(TweenAlphaObjectHideComplete != null)
		{
			TweenAlphaObjectHideComplete(this, args);
		}
	}
	
	/// <summary>
	/// The virtual methods below have empty bodies, so a subclass must override them to get any
	/// effect.
	/// </summary>
	public virtual void SetDummyMaterial()
	{
		
	}
	
	public virtual void SetOrginalMaterial()
	{
		
	}
	
	public virtual void Show()
	{

	}
	
	public virtual void ShowWithOutDelay()
	{		
	}
	
	public virtual void Hide()
	{
	}
	
	public virtual void HideWithOutDelay()
	{
	}
	
	public virtual void HideFully()
	{
	}
	
	public virtual void HideFullyWithOutDelay()
	{
	}
	
}
