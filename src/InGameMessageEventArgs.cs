/*
 * Carries one InGameMessage result from helper events to their handlers.
 */
using UnityEngine;
using System;

public class InGameMessageEventArgs : EventArgs
{ 
	public InGameMessage Result;
	
	public InGameMessageEventArgs(InGameMessage result)
	{
		Result = result;
    }

}
