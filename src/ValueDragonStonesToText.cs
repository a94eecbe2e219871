/*
 * Copies the current DragonSouls count into this Text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ValueDragonStonesToText : MonoBehaviour
{
    Text t;
    void Start()
    {
        t = GetComponent<Text>();
    }

    void Update()
    {
        t.text = DragonSouls.instance.dragonSouls.ToString();
    }
}
