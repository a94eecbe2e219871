/*
 * Holds card sprites and maps a card number to a silhouette: getSilueta reads Indexes[n] and uses
 * it as a position in CharactersShadows.
 */
using UnityEngine;
using System.Collections.Generic;

public class CardConstructorManager : Singletone<CardConstructorManager>{



	public Sprite Dorso;
    public Sprite Good;
	public Sprite Evil;
    public Sprite Mask;
    public List<Sprite> CharactersShadows; //Imagenes de las siluetas. 
    public List<int>Indexes; //Indices asociados

    public Sprite getSilueta(int n)
    {
        return CharactersShadows[Indexes[n]]; 
    }

    public void mostrarVistaDetallada(Card c)
    {

    }

}
