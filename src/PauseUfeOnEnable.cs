/*
 * Each time this component is enabled, it pauses UFE if an active DefaultBattleGUI exists.
 */
using UnityEngine;

public class PauseUfeOnEnable : MonoBehaviour
{
    public void OnEnable()
    {
        DefaultBattleGUI currentGui = FindObjectOfType<DefaultBattleGUI>();
        if(currentGui != null)
        {
            UFE.PauseGame(true);
        }
    }
}
