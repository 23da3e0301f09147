/*
 * Forwards a UI pointer click to the enter/exit manager's Interact, only while a character player
 * is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class BCG_UIInteractionButton : MonoBehaviour, IPointerClickHandler
{
	public void OnPointerClick(PointerEventData eventData)
	{
		if(BCG_EnterExitManager.Instance.BCGCharacterPlayer != null)
		{
			
			BCG_EnterExitManager.Instance.Interact();
			
		}
	}
}
