/*
 * Saves only on a left-button click, passing SaveLoadManager.GetHasPrayed() to
 * SaveLoadManager.Save.
 */
using System.Xml.Schema;
using UnityEngine;
using UnityEngine.EventSystems;

public class SaveButton : MonoBehaviour, IPointerClickHandler
{
    public void OnPointerClick(PointerEventData eventData)
    {

            if (eventData.button == PointerEventData.InputButton.Left)
            {
                SaveLoadManager.Save(SaveLoadManager.GetHasPrayed());
            }
    }

}
