using UnityEngine;

/// <summary>
/// The difficulty buttons: a button can call a method but cannot set DificultadManager.dificultad,
/// so each one calls elegir: 1 easy, 2 normal, 3 hard, 4 very hard.
/// </summary>
public class ElegirDificultad : MonoBehaviour
{
	public void elegir(int dificultad)
	{
		Singletone<DificultadManager>.instance.dificultad = dificultad;
	}
}
